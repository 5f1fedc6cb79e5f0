/*
 * Storage contract for font download requests. It covers paging out work to process, optionally
 * per DownloadLane, bulk creation, a pending count and cleanup, plus a RequestsAdded event.
 */
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Events;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.Database.Contracts.Requests;

namespace Quanero.Database.Contracts.Repositories;

public interface IFontDownloadRequestRepository : IEntityRepository<FontDownloadRequest>
{
    event EventHandler<FontDownloadRequestsAddedEventArgs> RequestsAdded;
    /// <summary>
    /// lane defaults to null, so callers may omit it.
    /// </summary>
    List<FontDownloadRequest> GetRequestsToProcess(PaginationInput paginationInput, DownloadLane? lane = null);
    void CreateRequests(IEnumerable<FontDownloadRequest> requests);
    int GetPendingRequestCount();
    void CorrectRequestsStuckInProcessingState();
    /// <summary>
    /// This cutoff is a DateTimeOffset, while the activation and sync request repositories take a
    /// DateTime.
    /// </summary>
    void DeleteCompletedRequestsCreatedBefore(DateTimeOffset createdBeforeUtc);
}
