/*
 * Declares how font activation requests are stored, on top of the generic entity repository.
 * Callers can page out requests to process, create them in bulk, move them between stages, and
 * clean up or count them by user or correlation id. A RequestsModified event is exposed so callers
 * can react to changes.
 */
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.Database.Contracts.Requests;
using Quanero.Database.Contracts.Results;

namespace Quanero.Database.Contracts.Repositories;

public interface IFontActivationRequestsRepository : IEntityRepository<FontActivationRequest>
{
    event EventHandler RequestsModified;
    IList<FontActivationRequest> GetRequestsToProcess(PaginationInput paginationInput);
    void CreateRequests(IEnumerable<FontActivationRequest> requests);
    /// <summary>
    /// One stage is applied to every listed request id in a single call.
    /// </summary>
    void UpdateStage(IEnumerable<string> requestIds, FontActivationRequestStage stage);
    /// <summary>
    /// Each string key maps to a list of requests, so one key can hold several.
    /// </summary>
    Dictionary<string, IList<FontActivationRequest>> GetRequestsByMd5sAndStage(IEnumerable<string> md5s, FontActivationRequestStage stage);
    void CorrectRequestsStuckInProcessingState();
    void DeleteCompletedRequestsCreatedBefore(DateTime createdBefore);
    IList<FontActivationRequest> GetRequestsByCorrelationId(string correlationId);
    int GetPendingRequestsCount(string userId);
    int GetPendingSyncRequestsCount(string userId);
    void DeletePendingRequestsForOtherUsers(string userId);
    void DeleteAllPendingRequests();
    CleanupRequestStatusCounts GetCleanupRequestStatusCounts(
        string userId, 
        string correlationId, 
        int initialTotalCount);
}
