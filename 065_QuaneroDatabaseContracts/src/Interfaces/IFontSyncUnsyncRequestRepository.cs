/*
 * Repository contract for fetching a page of one user's sync/unsync requests created before a
 * cutoff, updating one request and creating a batch. None of its methods takes a cancellation
 * token.
 */
using Quanero.Database.Contracts.Models.Unified;
using Quanero.Database.Contracts.Requests;

namespace Quanero.Database.Contracts.Interfaces;

public interface IFontSyncUnsyncRequestRepository
{
    Task<IList<FontSyncUnsyncRequest>> GetFontSyncUnsyncRequestsToProcess(
        string userId,
        PaginationInput paginationInput,
        DateTimeOffset requestCreatedBefore);

    Task UpdateRequest(FontSyncUnsyncRequest request);

    Task CreateRequests(IList<FontSyncUnsyncRequest> requests);
}
