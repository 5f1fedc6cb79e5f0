/*
 * Stores font activation requests in Realm and manages their lifecycle through the Status and
 * Stage fields. CreateRequests resolves each incoming request against pending or processing
 * requests with the same ActivationId. GetRequestsToProcess claims one page of pending work and
 * moves it to Processing. CorrectRequestsStuckInProcessingState moves processing requests back to
 * Pending, and the delete methods prune rows. Every method opens its own Realm from
 * ConnectionFactory and disposes it when it returns, so results are converted to domain objects
 * first.
 */
using Quanero.Database.Contracts.Dto.Unified;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.Database.Contracts.Repositories;
using Quanero.Database.Contracts.Requests;
using Quanero.Database.Contracts.Results;
using Quanero.Database.Core.Realm;
using Realms;

namespace Quanero.Database.Core.Unified;

/// <summary>
/// Status, Stage, Action and ErrCode are stored as enum name strings, so queries pass
/// enum.ToString() and the in-memory checks compare case-insensitively.
/// </summary>
public class FontActivationRequestsRepository : RealmBaseEntityRepository<FontActivationRequest, FontActivationRequestDto>,
    IFontActivationRequestsRepository
{
    public FontActivationRequestsRepository(IUnifiedDbSetup unifiedDbSetup)
        : base(unifiedDbSetup.CreateConnection)
    {
    }

    /// <summary>
    /// Raised after writes in CreateRequests, UpdateStage, CorrectRequestsStuckInProcessingState
    /// and BulkUpdate; the delete methods and GetRequestsToProcess do not raise it.
    /// </summary>
    public event EventHandler? RequestsModified;

    /// <summary>
    /// The whole batch is resolved in one write transaction, so a failure partway through leaves no
    /// partial batch behind.
    /// </summary>
    public void CreateRequests(IEnumerable<FontActivationRequest> requests)
    {
        using var realm = ConnectionFactory();
        var requestList = requests.ToList();
        // Tracks ActivationIds already handled in this batch, so a second request for the same
        // ActivationId is stored as failed instead of being compared against the stored requests.
        var processedActivationIdsInBatch = new HashSet<string>();

        // Pré-busca: uma query para todos os requests pendentes cujo ActivationId está no batch
        var activationIds = requestList.Select(r => r.ActivationId).ToList();
        // The in-clause placeholders start at index 2 because $0 and $1 hold the two status
        // values; the loop below copies its arguments into those same positions.
        var (inClauseActIds, actArgs) = BuildInClause("ActivationId", activationIds, 2);
        var filterArgs = new QueryArgument[2 + actArgs.Length];
        filterArgs[0] = RequestStatus.Pending.ToString();
        filterArgs[1] = RequestStatus.Processing.ToString();
        for (var index = 0; index < actArgs.Length; index++)
        {
            filterArgs[index + 2] = actArgs[index];
        }

        // The lookup is taken once before the write, so requests added during this batch never
        // appear in it; duplicates inside the batch are caught only by the HashSet.
        var existingByActivationId = realm.All<FontActivationRequestDto>()
            .Filter("(Status == $0 OR Status == $1) AND " + inClauseActIds, filterArgs)
            .AsEnumerable()
            .GroupBy(r => r.ActivationId)
            .ToDictionary(g => g.Key, g => g.AsEnumerable());

        realm.Write(() =>
        {
            foreach (var request in requestList)
            {
                ProcessRequest(realm, request, processedActivationIdsInBatch, existingByActivationId);
            }
        });

        // Raised after the transaction commits, so listeners that query the store see the new
        // rows.
        RequestsModified?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Only ActivationIds that reach conflict resolution are recorded in the HashSet; a rejected
    /// duplicate does not record it again.
    /// </summary>
    private void ProcessRequest(Realms.Realm realm, FontActivationRequest request,
        HashSet<string> processedActivationIdsInBatch,
        Dictionary<string, IEnumerable<FontActivationRequestDto>> existing)
    {
        if (processedActivationIdsInBatch.Contains(request.ActivationId))
        {
            AddAsFailedRequest(realm, request, "Duplicate request with same MD5 in batch");
            return;
        }

        // An ActivationId with no stored pending or processing request gets an empty sequence,
        // which resolves to a plain insert.
        existing.TryGetValue(request.ActivationId, out var existingRequests);
        var existingList = existingRequests ?? Array.Empty<FontActivationRequestDto>();

        ResolveConflictWithPendingRequest(realm, request, existingList);
        processedActivationIdsInBatch.Add(request.ActivationId);
    }

    /// <summary>
    /// Compares the new request only with the most recent stored request for its ActivationId. Same
    /// action and Processing rejects the new request. Same action and Pending keeps whichever has
    /// the strictly higher Priority, so equal priority keeps the stored one. A different action is
    /// always added as pending, and a pending older request from the same user is failed.
    /// </summary>
    private void ResolveConflictWithPendingRequest(Realms.Realm realm, FontActivationRequest newRequest,
        IEnumerable<FontActivationRequestDto> existingRequests)
    {
        // CreatedAt descending puts the newest request first, so FirstOrDefault picks it; older
        // stored requests for the same ActivationId are left unchanged.
        var orderedRequests = existingRequests.OrderByDescending(r => r.CreatedAt);
        var existingRealm = orderedRequests.FirstOrDefault();

        if (existingRealm == null)
        {
            // The add is an upsert (update: true), so a request whose key already exists
            // overwrites that row.
            realm.Add(ToRealm(newRequest), update: true);
            return;
        }

        // Circuit Breaker: Same Action (either Pending or Processing)
        if (string.Equals(existingRealm.Action, newRequest.Action.ToString(), StringComparison.OrdinalIgnoreCase))
        {
            // Example: stored Activate in Processing, new Activate arrives, so the new one is
            // stored as failed and the running one continues.
            if (string.Equals(existingRealm.Status, RequestStatus.Processing.ToString(),
                    StringComparison.OrdinalIgnoreCase))
            {
                AddAsFailedRequest(realm, newRequest, "The same action is already being processed");
                return;
            }

            // Same Action but existing is Pending
            if (newRequest.Priority > existingRealm.Priority)
            {
                // Higher priority: supersede
                FailRequest(existingRealm, "Superseded by request with higher priority");
                // The superseded request is a managed object, so FailRequest changes it in place
                // inside the current transaction.
                realm.Add(ToRealm(newRequest), update: true);
            }
            else
            {
                // Not higher priority (lower or equal): fail new request
                AddAsFailedRequest(realm, newRequest, "Duplicate Request already exists with higher priority");
            }
        }
        // Different Action
        else
        {
            // Here the actions differ and the newest request is still running, so the new request
            // waits as Pending and GetRequestsToProcess will skip it until that ActivationId
            // leaves Processing.
            if (string.Equals(existingRealm.Status, RequestStatus.Processing.ToString(),
                    StringComparison.OrdinalIgnoreCase))
            {
                // Different action but font is already being processed
                realm.Add(ToRealm(newRequest), update: true); // Add as Pending
            }
            else if (string.Equals(existingRealm.UserId, newRequest.UserId, StringComparison.OrdinalIgnoreCase))
            {
                // Different action and both pending: fail the older one with same UserId
                FailRequest(existingRealm, "Superseded by request with different action");
                // UserId is compared case-insensitively, so two ids that differ only in letter
                // case count as the same user.
                realm.Add(ToRealm(newRequest), update: true);
            }
            else
            {
                // Different action and both pending: just add the new one as pending
                realm.Add(ToRealm(newRequest), update: true);
            }
        }
    }

    /// <summary>
    /// A rejected request is still stored, with the failure details from FailRequest, so a caller
    /// can find it later by correlation id.
    /// </summary>
    private void AddAsFailedRequest(Realms.Realm realm, FontActivationRequest request, string errorMessage)
    {
        var requestRealm = ToRealm(request);
        FailRequest(requestRealm, errorMessage);
        realm.Add(requestRealm, update: true);
    }

    /// <summary>
    /// Claims one page of pending work. It skips any ActivationId that is already processing and
    /// takes at most one request per ActivationId, chosen by highest Priority and then oldest
    /// CreatedAt. The chosen requests are set to Processing so a later call does not return them
    /// again.
    /// </summary>
    public IList<FontActivationRequest> GetRequestsToProcess(PaginationInput paginationInput)
    {
        using var realm = ConnectionFactory();

        var allRequests = realm.All<FontActivationRequestDto>();
        // Materialised into a list, so the Processing changes made later in this call do not
        // change this set.
        var processingActivationIds = allRequests
            .Filter("Status == $0", RequestStatus.Processing.ToString())
            .AsEnumerable()
            .Select(r => r.ActivationId)
            .ToList();

        var pendingRequests = allRequests
            .Filter("Status == $0 SORT(Priority DESC, CreatedAt ASC)", RequestStatus.Pending.ToString());

        var objectsToUpdate = new List<FontActivationRequestDto>();
        var seenActivationIds = new HashSet<string>();

        // Example: Page 3 with PageSize 10 gives 20; the first 20 distinct eligible ActivationIds
        // are skipped and the next 10 are returned. Page 1 gives 0, so nothing is skipped.
        int skipCount = (paginationInput.Page - 1) * paginationInput.PageSize;
        int skipped = 0;

        foreach (var request in pendingRequests)
        {
            // Requests checked after a claimed or skipped request with the same ActivationId are
            // dropped, so pages never overlap on an ActivationId.
            if (processingActivationIds.Contains(request.ActivationId) ||
                seenActivationIds.Contains(request.ActivationId))
            {
                continue;
            }

            // If we already have enough items for this page, we can stop looking for more
            if (objectsToUpdate.Count >= paginationInput.PageSize)
            {
                // The size check runs after the exclusion check, so the loop stops at the first
                // eligible request once the page is full.
                break;
            }

            // Skipped requests stay Pending; they are only counted so that page offsets line up.
            if (skipped < skipCount)
            {
                skipped++;
                seenActivationIds.Add(request.ActivationId);
                continue;
            }

            objectsToUpdate.Add(request);
            seenActivationIds.Add(request.ActivationId);
        }

        // Mark them as Processing
        realm.Write(() =>
        {
            foreach (var request in objectsToUpdate)
            {
                request.Status = RequestStatus.Processing.ToString();
                // Only requests still in Triage move to ResolvingConflicts; a request already at a
                // later stage keeps it.
                if (string.Equals(request.Stage, FontActivationRequestStage.Triage.ToString(),
                        StringComparison.OrdinalIgnoreCase))
                {
                    request.Stage = FontActivationRequestStage.ResolvingConflicts.ToString();
                }
            }
        });

        // Conversion happens before the Realm is disposed, because the managed objects cannot be
        // read after that.
        var result = new List<FontActivationRequest>();
        result.AddRange(objectsToUpdate.Select(ToDomain));
        return result;
    }

    /// <summary>
    /// Ids not found in the store are ignored. An empty id list returns before a Realm is opened,
    /// and no event is raised.
    /// </summary>
    public void UpdateStage(IEnumerable<string> requestIds, FontActivationRequestStage stage)
    {
        var ids = requestIds.ToList();
        if (ids.Count == 0)
        {
            return;
        }

        using var realm = ConnectionFactory();
        realm.Write(() =>
        {
            foreach (var id in ids)
            {
                var request = realm.Find<FontActivationRequestDto>(id);
                if (request != null)
                {
                    request.Stage = stage.ToString();
                }
            }
        });

        RequestsModified?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Groups the requests in the given stage by FontMd5. Every requested MD5 appears as a key, and
    /// MD5s with no matches map to an empty list.
    /// </summary>
    public Dictionary<string, IList<FontActivationRequest>> GetRequestsByMd5sAndStage(IEnumerable<string> md5s,
        FontActivationRequestStage stage)
    {
        using var realm = ConnectionFactory();
        // Reuses the input if it is already a read-only list. Otherwise the input is copied into a
        // list.
        var md5List = md5s as IReadOnlyList<string> ?? md5s.ToList();
        // Offset 1 leaves $0 for the stage value, which is written into args[0] below.
        var (inClause, inArgs) = BuildInClause("FontMd5", md5List, 1);
        var args = new QueryArgument[1 + inArgs.Length];
        args[0] = stage.ToString();
        for (var index = 0; index < inArgs.Length; index++)
        {
            args[index + 1] = inArgs[index];
        }

        var requests = realm.All<FontActivationRequestDto>()
            .Filter(inClause + " AND Stage == $0", args);

        var map = new Dictionary<string, IList<FontActivationRequest>>();
        foreach (var dto in requests)
        {
            if (map.TryGetValue(dto.FontMd5, out var list))
            {
                list.Add(dto.ToDomain());
            }
            else
            {
                map.Add(dto.FontMd5, [dto.ToDomain()]);
            }
        }

        // TryAdd leaves existing lists untouched. Duplicate MD5s in the input produce one key.
        foreach (var md5 in md5s)
        {
            map.TryAdd(md5, new List<FontActivationRequest>());
        }

        return map;
    }

    /// <summary>
    /// Meant to run when nothing is actively processing. It moves every Processing request back to
    /// Pending at the Triage stage, so GetRequestsToProcess can claim it again.
    /// </summary>
    public void CorrectRequestsStuckInProcessingState()
    {
        using var realm = ConnectionFactory();
        var stuckRequests = realm.All<FontActivationRequestDto>()
            .Filter("Status == $0", RequestStatus.Processing.ToString());

        realm.Write(() =>
        {
            foreach (var request in stuckRequests)
            {
                request.Status = RequestStatus.Pending.ToString();
                request.Stage = FontActivationRequestStage.Triage.ToString();
            }
        });

        RequestsModified?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Despite the method name, only requests with Failed status are removed. Requests created
    /// exactly at the cutoff are kept.
    /// </summary>
    public void DeleteCompletedRequestsCreatedBefore(DateTime createdBefore)
    {
        using var realm = ConnectionFactory();
        // Local and Unspecified values go through ToUniversalTime, which treats Unspecified as
        // local time, before being compared with CreatedAt.
        var utcCutoff = createdBefore.Kind == DateTimeKind.Utc ? createdBefore : createdBefore.ToUniversalTime();
        var cutoffOffset = new DateTimeOffset(utcCutoff, TimeSpan.Zero);
        var completedRequests = realm.All<FontActivationRequestDto>()
            .Filter("Status == $0 AND CreatedAt < $1", RequestStatus.Failed.ToString(), cutoffOffset);

        realm.Write(() =>
        {
            realm.RemoveRange(completedRequests);
        });
    }

    /// <summary>
    /// Removes unfinished requests that belong to any user other than userId. The comparison is
    /// done by the Realm query, not by the case-insensitive checks used elsewhere.
    /// </summary>
    public void DeletePendingRequestsForOtherUsers(string userId)
    {
        using var realm = ConnectionFactory();
        var requestsToDelete = realm.All<FontActivationRequestDto>()
            .Filter("(Status == $0 OR Status == $1) AND UserId != $2",
                RequestStatus.Pending.ToString(),
                RequestStatus.Processing.ToString(),
                userId);

        realm.Write(() => { realm.RemoveRange(requestsToDelete); });
    }

    /// <summary>
    /// Clears Pending and Processing requests for all users. Failed requests stay.
    /// </summary>
    public void DeleteAllPendingRequests()
    {
        using var realm = ConnectionFactory();
        var requestsToDelete = realm.All<FontActivationRequestDto>()
            .Filter("Status == $0 OR Status == $1",
                RequestStatus.Pending.ToString(),
                RequestStatus.Processing.ToString());

        realm.Write(() => { realm.RemoveRange(requestsToDelete); });
    }

    /// <summary>
    /// Matches against the RequestId field. A null or empty id returns an empty list without
    /// opening a Realm.
    /// </summary>
    public IList<FontActivationRequest> GetRequestsByCorrelationId(string correlationId)
    {
        if (string.IsNullOrEmpty(correlationId))
        {
            return new List<FontActivationRequest>();
        }

        using var realm = ConnectionFactory();
        var requests = realm.All<FontActivationRequestDto>()
            .Filter("RequestId == $0", correlationId);

        var result = new List<FontActivationRequest>();
        result.AddRange(requests.AsEnumerable().Select(ToDomain));
        return result;
    }

    /// <summary>
    /// The base update runs first, and the event is raised only if it returns without throwing.
    /// </summary>
    public override void BulkUpdate(IEnumerable<FontActivationRequest> entities)
    {
        base.BulkUpdate(entities);
        RequestsModified?.Invoke(this, EventArgs.Empty);
    }

    protected override FontActivationRequest ToDomain(FontActivationRequestDto realmEntity)
    {
        return realmEntity.ToDomain();
    }

    protected override FontActivationRequestDto ToRealm(FontActivationRequest domainEntity)
    {
        return FontActivationRequestDto.FromDomain(domainEntity);
    }

    /// <summary>
    /// Counts the user's unfinished requests, meaning both Pending and Processing.
    /// </summary>
    public int GetPendingRequestsCount(string userId)
    {
        using var realm = ConnectionFactory();
        return realm.All<FontActivationRequestDto>()
            .Filter("UserId == $0 AND (Status == $1 OR Status == $2)",
                userId, RequestStatus.Pending.ToString(),
                RequestStatus.Processing.ToString()).Count();
    }

    /// <summary>
    /// Counts only unfinished requests whose Requestor is UnifiedCloudAgent and whose Source is
    /// WindowsCloudSync.
    /// </summary>
    public int GetPendingSyncRequestsCount(string userId)
    {
        using var realm = ConnectionFactory();
        return realm.All<FontActivationRequestDto>()
            .Filter("UserId == $0 AND (Status == $1 OR Status == $2) AND Requestor == $3 AND Source == $4",
                userId, RequestStatus.Pending.ToString(),
                RequestStatus.Processing.ToString(),
                RequestSource.UnifiedCloudAgent.ToString(),
                FontSource.WindowsCloudSync.ToString()).Count();
    }

    /// <summary>
    /// Tallies the cleanup requests for one correlation id. Pending and Processing are counted as
    /// processed. Failed requests are split by error code, and other statuses are counted only in
    /// the total. Deletions are inferred by comparing the stored total with initialTotalCount.
    /// </summary>
    public CleanupRequestStatusCounts GetCleanupRequestStatusCounts(string userId, string correlationId,
        int initialTotalCount)
    {
        using var realm = ConnectionFactory();

        var sourceValue = RequestSource.UserCleanup.ToString();
        var pendingValue = RequestStatus.Pending.ToString();
        var processingValue = RequestStatus.Processing.ToString();
        var failedValue = RequestStatus.Failed.ToString();
        // Failed requests with error code None are counted as concurrent-action failures.
        var concurrentActionErrorCode = FontActivationRequestErrorCode.None.ToString();
        string[] infrastructureFailureErrorCodes =
        {
            FontActivationRequestErrorCode.DownloadFailed.ToString(),
            FontActivationRequestErrorCode.InternalErrors.ToString()
        };

        var cleanupRequests = realm.All<FontActivationRequestDto>()
            .Filter("UserId == $0 AND Requestor == $1 AND RequestId == $2",
                userId, sourceValue, correlationId);

        var currentCountOfRequests = 0;
        var processedCount = 0;
        var concurrentActionCount = 0;
        var failedWithErrorCount = 0;
        var infrastructureFailureCount = 0;

        foreach (var request in cleanupRequests)
        {
            currentCountOfRequests++;

            // Requests still Pending or Processing are counted as processed and are not looked at
            // further.
            if (string.Equals(request.Status, pendingValue, StringComparison.OrdinalIgnoreCase) ||
                string.Equals(request.Status, processingValue, StringComparison.OrdinalIgnoreCase))
            {
                processedCount++;
                continue;
            }

            if (!string.Equals(request.Status, failedValue, StringComparison.OrdinalIgnoreCase))
            {
                continue;
            }

            // Requests failed by FailRequest in this repository carry InternalErrors, so they are
            // counted as infrastructure failures.
            if (string.Equals(request.ErrCode, concurrentActionErrorCode, StringComparison.OrdinalIgnoreCase))
            {
                concurrentActionCount++;
            }
            else if (infrastructureFailureErrorCodes.Contains(request.ErrCode, StringComparer.OrdinalIgnoreCase))
            {
                infrastructureFailureCount++;
            }
            else
            {
                failedWithErrorCount++;
            }
        }

        // Example: 50 initially and 42 stored gives 8 deleted. If more are stored than
        // initialTotalCount, Math.Max clamps the result to 0.
        var deletedCount = Math.Max(initialTotalCount - currentCountOfRequests, 0);

        return new CleanupRequestStatusCounts(
            currentCountOfRequests,
            processedCount,
            concurrentActionCount,
            failedWithErrorCount,
            infrastructureFailureCount,
            deletedCount);
    }

    /// <summary>
    /// Marks a request as finished and failed: StartedAt and CompletedAt get the same timestamp,
    /// ErrCode is InternalErrors and Stage becomes Complete. For a managed object this must be
    /// called inside a write transaction.
    /// </summary>
    private static void FailRequest(FontActivationRequestDto request, string errorMessage)
    {
        var now = DateTimeOffset.UtcNow;
        request.Status = RequestStatus.Failed.ToString();
        request.StartedAt = now;
        request.CompletedAt = now;
        request.ErrCode = FontActivationRequestErrorCode.InternalErrors.ToString();
        request.ErrMessage = errorMessage;
        request.Stage = FontActivationRequestStage.Complete.ToString();
    }
}
