/*
 * Stores audit requests in Realm and moves them through a status lifecycle. GetRequestsToProcess
 * claims Waiting requests by marking them Processing. ResetFailedAndCleanupCompleted puts
 * ApiFailed requests back to Waiting and deletes every other Failed request.
 * CorrectRequestsStuckInProcessingState returns Processing requests to Waiting. Each method opens
 * its own realm from ConnectionFactory and disposes it, and RequestAdded tells listeners that work
 * may be waiting.
 */
using Quanero.Database.Contracts.Dto.Unified;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.Database.Contracts.Repositories;
using Quanero.Database.Contracts.Requests;
using Quanero.Database.Core.Realm;
using Realms;

namespace Quanero.Database.Core.Unified;

/// <summary>
/// Repository implementation for AuditRequest operations using Realm.
/// </summary>
public class AuditRequestRepository(IUnifiedDbSetup unifiedDbSetup) : RealmBaseEntityRepository<AuditRequest, AuditRequestDto>(unifiedDbSetup.CreateConnection), IAuditRequestRepository
{
    /// <summary>
    /// Raised after Add, after a non-empty BulkAdd, and after failed requests are reset to Waiting.
    /// </summary>
    public event EventHandler? RequestAdded;

    /// <inheritdoc />
    public override void Add(AuditRequest entity)
    {
        base.Add(entity);
        RaiseRequestAdded();
    }

    /// <inheritdoc />
    public override void BulkAdd(IEnumerable<AuditRequest> entities)
    {
        // The sequence is turned into a list once, so the emptiness check and base.BulkAdd read
        // the same items. An empty batch returns without calling the base or raising RequestAdded.
        var entitiesList = entities.ToList();
        if (!entitiesList.Any())
        {
            return;
        }
        base.BulkAdd(entitiesList);
        RaiseRequestAdded();
    }

    /// <inheritdoc />
    public IList<AuditRequest> GetRequestsToProcess(PaginationInput paginationInput)
    {
        using var realm = ConnectionFactory();

        // Fetch requests and mark them as Processing atomically within the same realm instance
        using var transaction = realm.BeginWrite();
        // Status is stored as the enum's name, so the filter compares against ToString(). The
        // oldest Waiting requests come first.
        var query = realm.All<AuditRequestDto>()
            .Filter("Status == $0 SORT(CreatedAt ASC)", RequestStatus.Waiting.ToString())
            ;
        
        var pendingRequests = new List<AuditRequest>();
        // Example: Page 3 with PageSize 10 skips the first 20 waiting requests and takes the next
        // 10; Page 1 skips none.
        var skipped = (paginationInput.Page - 1) * paginationInput.PageSize;
        var skippedCount = 0;
        var takenCount = 0;
        var now = DateTimeOffset.UtcNow;

        // Take only the requested amount for this batch
        foreach (var dto in query)
        {
            // Skip requests before the current page
            if (skippedCount < skipped)
            {
                skippedCount++;
                continue;
            }
            
            // Mark as Processing
            dto.Status = RequestStatus.Processing.ToString();
            // These edits are made on live DTOs inside the open write transaction, so they are
            // saved only when the transaction commits below.
            dto.LastAttemptAt = now;
            pendingRequests.Add(ToDomain(dto));
            takenCount++;
            
            if (takenCount >= paginationInput.PageSize)
            {
                break;
            }
        }

        transaction.Commit();

        return pendingRequests;
    }

    /// <inheritdoc />
    public (int ApiFailedReset, int CompletedRemoved) ResetFailedAndCleanupCompleted()
    {
        using var realm = ConnectionFactory();

        // Find API failed requests (ErrorCode = APIFailed)
        var apiFailedRequests = realm.All<AuditRequestDto>()
            .Filter("Status == $0 AND ErrCode == $1", RequestStatus.Failed.ToString(), AuditRequestErrorCode.ApiFailed.ToString());

        // Find failed requests that are not APIFailed (hence do not need to be retried)
        var completedNonRetryable = realm.All<AuditRequestDto>()
            .Filter("Status == $0 AND ErrCode != $1", RequestStatus.Failed.ToString(), AuditRequestErrorCode.ApiFailed.ToString());

        // The counts are taken before the write because the queries are live: after reset requests
        // become Waiting and the others are removed, neither query would still match them.
        var apiFailedCount = apiFailedRequests.Count();
        var completedCount = completedNonRetryable.Count();
        var hasApiFailed = apiFailedCount > 0;

        realm.Write(() =>
        {
            // Reset API failed requests
            foreach (var request in apiFailedRequests)
            {
                request.Status = RequestStatus.Waiting.ToString();
                request.ErrCode = AuditRequestErrorCode.None.ToString();
                request.ErrMessage = null;
            }

            // Remove non-retryable failed requests. These are requests that died because of not retryable errors.
            realm.RemoveRange(completedNonRetryable);
        });
        // The event fires only after the write has finished, and only when at least one request
        // went back to Waiting.
        if (hasApiFailed)
        {
            RaiseRequestAdded();
        }
        return (apiFailedCount, completedCount);
    }

    /// <inheritdoc />
    public void CorrectRequestsStuckInProcessingState()
    {
        // Every Processing request goes back to Waiting with its error cleared, whenever it was
        // claimed. LastAttemptAt is left unchanged and no RequestAdded event is raised.
        using var realm = ConnectionFactory();
        var stuckRequests = realm.All<AuditRequestDto>()
            .Filter("Status == $0", RequestStatus.Processing.ToString());

        realm.Write(() =>
        {
            foreach (var request in stuckRequests)
            {
                request.Status = RequestStatus.Waiting.ToString();
                request.ErrCode = AuditRequestErrorCode.None.ToString() ;
                request.ErrMessage = null;
            }
        });
    }
    private void RaiseRequestAdded() => RequestAdded?.Invoke(this, EventArgs.Empty);

    protected override AuditRequest ToDomain(AuditRequestDto realmEntity) => realmEntity.ToDomain();
    protected override AuditRequestDto ToRealm(AuditRequest domainEntity) => AuditRequestDto.FromDomain(domainEntity);

}
