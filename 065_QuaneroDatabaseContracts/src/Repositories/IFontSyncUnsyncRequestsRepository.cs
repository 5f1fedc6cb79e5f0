/*
 * Storage contract for font sync and unsync requests: bulk creation, a page of requests for one
 * user created before a cutoff, a reset of failed API requests, and cleanup of completed and stuck
 * requests.
 */
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.Database.Contracts.Requests;

namespace Quanero.Database.Contracts.Repositories;

public interface IFontSyncUnsyncRequestsRepository : IEntityRepository<FontSyncUnsyncRequest>
{
    void CreateRequests(IList<FontSyncUnsyncRequest> requests);
    IList<FontSyncUnsyncRequest> GetRequestsToProcess(string userId, PaginationInput paginationInput, DateTimeOffset requestCreatedBefore);
    /// <summary>
    /// Returns an int count.
    /// </summary>
    int ResetFailedApiRequests();
    void DeleteCompletedRequestsCreatedBefore(DateTime createdBefore);
    void CorrectRequestsStuckInProcessingState();
}
