using Quanero.Database.Contracts.Models.Unified;
using Quanero.Database.Contracts.Requests;
using System;
using System.Collections.Generic;

namespace Quanero.Database.Contracts.Repositories;

/// <summary>
/// Extends IEntityRepository, so GetById, Update, Delete and BulkUpdate are also available for
/// AuditRequest.
/// </summary>
public interface IAuditRequestRepository: IEntityRepository<AuditRequest>
{
    /// <summary>
    /// A plain EventHandler, so subscribers are told that a request was added but not which one.
    /// </summary>
    event EventHandler RequestAdded;

    IList<AuditRequest> GetRequestsToProcess(PaginationInput paginationInput);

    /// <summary>
    /// Resets FailedAttemptCount and Status to Pending for all AuditRequests
    /// that have FailedAttemptCount > 0 and are not currently Completed or InProgress.
    /// CleanupFonts items with Completed status are also reset, along with any
    /// remaining items in a non-terminal state, and the parent request is set back to
    /// Pending when needed.
    /// </summary>
    (int ApiFailedReset, int CompletedRemoved) ResetFailedAndCleanupCompleted();

    /// <summary>
    /// Resets audit requests whose status has remained at <see cref="Enums.RequestStatus.Processing"/>
    /// for longer than the configured processing timeout without leaving
    /// <see cref="Enums.RequestStatus.Processing"/>.
    /// </summary>
    void CorrectRequestsStuckInProcessingState();
}
