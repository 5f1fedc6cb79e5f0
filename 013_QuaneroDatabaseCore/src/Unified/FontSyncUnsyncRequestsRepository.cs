/*
 * Keeps a per-user queue of font sync and unsync requests in Realm, with each request's status
 * stored as the string name of a RequestStatus value. CreateRequests stores new requests and marks
 * older non-processing requests for the same user and MD5 as superseded. GetRequestsToProcess
 * claims a page of pending requests by moving them to Processing. Inside the same transaction it
 * completes any request whose UserSyncedAsset state already makes the API call unneeded.
 * ResetFailedApiRequests and CorrectRequestsStuckInProcessingState put requests back to Pending,
 * and DeleteCompletedRequestsCreatedBefore prunes finished ones while keeping API failures.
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
public class FontSyncUnsyncRequestsRepository :
    RealmBaseEntityRepository<FontSyncUnsyncRequest, FontSyncUnsyncRequestDto>,
    IFontSyncUnsyncRequestsRepository
{
    public FontSyncUnsyncRequestsRepository(IUnifiedDbSetup unifiedDbSetup) :
        base(unifiedDbSetup.CreateConnection)
    {
    }

    public void CreateRequests(IList<FontSyncUnsyncRequest> requests)
    {
        if (requests.Count == 0) return;

        using var realm = ConnectionFactory();
        var md5s = requests.Select(r => r.FontMd5).ToList();
        var userMd5Pairs = requests.Select(r => (r.UserId, r.FontMd5)).ToHashSet();

        // Parameter numbering starts at 1 because $0 is taken by the Processing status, which is
        // placed first in the argument array.
        var (clause, args) = BuildInClause("FontMd5", md5s, startIndex: 1);
        var existingNonProcessing = realm.All<FontSyncUnsyncRequestDto>()
            .Filter($"{clause} AND Status != $0", [RequestStatus.Processing.ToString(), .. args]);

        realm.Write(() =>
        {
            // Mark older duplicate non-processing requests as superseded
            foreach (var old in existingNonProcessing)
            {
                // The query matched on MD5 only; this check limits the change to rows whose user
                // and MD5 both appear in the new batch.
                if (!userMd5Pairs.Contains((old.UserId, old.FontMd5))) continue;
                old.Status = RequestStatus.Completed.ToString();
                old.ErrCode = FontSyncUnsyncErrorCode.Superseded.ToString();
                old.ErrMessage = "Superseded by newer request";
            }

            foreach (var request in requests)
            {
                // With update: true, a request whose primary key already exists overwrites the
                // stored object instead of throwing.
                realm.Add(ToRealm(request), update: true);
            }
        });
    }

    public IList<FontSyncUnsyncRequest> GetRequestsToProcess(string userId, PaginationInput paginationInput, DateTimeOffset requestCreatedBefore)
    {
        using var realm = ConnectionFactory();
        // One write transaction covers reading, auto-completing and claiming. If an exception
        // occurs before Commit, disposal rolls back every status change.
        using var txn = realm.BeginWrite();

        var processingRequests = realm.All<FontSyncUnsyncRequestDto>()
            .Filter("UserId == $0 AND Status == $1", [userId, RequestStatus.Processing.ToString()]);

        var processingMd5s = new HashSet<string>();
        foreach (var p in processingRequests)
        {
            // A font MD5 that already has a Processing request for this user is not handed out
            // again until that request leaves Processing.
            processingMd5s.Add(p.FontMd5);
        }

        var pendingRequests = realm.All<FontSyncUnsyncRequestDto>()
            .Filter("UserId == $0 AND Status == $1 AND CreatedAt < $2 SORT(CreatedAt ASC)", [userId, RequestStatus.Pending.ToString(), requestCreatedBefore]);

        var selectedRequests = new List<FontSyncUnsyncRequest>();

        // For example, Page 3 with PageSize 10 skips the first 20 eligible pending requests and
        // then takes up to 10.
        var skip = (paginationInput.Page - 1) * paginationInput.PageSize;
        int skipped = 0;
        int selected = 0;

        foreach (var req in pendingRequests)
        {
            // Skip MD5s that are already processing
            if (processingMd5s.Contains(req.FontMd5)) continue;

            // Check if request can be completed without API call based on state in UserSyncedAsset
            var userSyncedAsset = realm.Find<UserSyncedAssetDto>(UserSyncedAsset.CreateCompositeKey(userId, req.FontMd5));
            // Auto-completed requests are checked before pagination, so they never count toward
            // the skip or the page size.
            if (userSyncedAsset != null && IsActionAlreadySatisfied(req.Action, userSyncedAsset.IsSynced))
            {
                // Mark request as completed without API call and not include in returned requests
                req.Status = RequestStatus.Completed.ToString();
                req.ErrCode = FontSyncUnsyncErrorCode.None.ToString();
                req.ErrMessage = $"Completed without API call because UserSyncedAsset already matches {req.Action} (IsSynced={userSyncedAsset.IsSynced})";
                continue;
            }

            // If the UserSyncedAsset was updated after the request was created, treat the request as complete
            // to avoid reprocessing older pending requests after the state has changed.
            if (userSyncedAsset != null && userSyncedAsset.ModifiedAt > req.CreatedAt)
            {
                req.Status = RequestStatus.Completed.ToString();
                req.ErrCode = FontSyncUnsyncErrorCode.None.ToString();
                req.ErrMessage = $"Completed without API call because UserSyncedAsset was updated after request (ModifiedAt={userSyncedAsset.ModifiedAt:O}, CreatedAt={req.CreatedAt:O})";
                continue;
            }

            // Skip according to pagination: honor Skip first, then Take
            if (skipped < skip)
            {
                // Skipped requests stay Pending and unchanged.
                skipped++;
                continue;
            }

            req.Status = RequestStatus.Processing.ToString();
            selectedRequests.Add(req.ToDomain());
            selected++;
            // Stops the scan, so requests after a full page are not auto-completed in this call.
            if (selected >= paginationInput.PageSize) break;
        }

        txn.Commit();
        return selectedRequests;
    }

    /// <summary>
    /// Compares the action to Sync ignoring case; any other action is treated as unsync, which is
    /// satisfied when the asset is not synced.
    /// </summary>
    private static bool IsActionAlreadySatisfied(string action, bool isSynced)
    {
        if (string.Equals(action, FontSyncUnsyncAction.Sync.ToString(), StringComparison.OrdinalIgnoreCase))
        {
            return isSynced;
        }

        return !isSynced;
    }

    public int ResetFailedApiRequests()
    {
        using var realm = ConnectionFactory();
        var apiFailedRequests = realm.All<FontSyncUnsyncRequestDto>().Filter("Status == $0 AND ErrCode == $1", [RequestStatus.Completed.ToString(), FontSyncUnsyncErrorCode.ApiError.ToString()]);

        // The count is taken before the write because reset rows stop matching the Completed and
        // ApiError filter.
        var count = apiFailedRequests.Count();

        realm.Write(() =>
        {
            foreach (var request in apiFailedRequests)
            {
                request.Status = RequestStatus.Pending.ToString();
                request.ErrCode = FontSyncUnsyncErrorCode.None.ToString();
                request.ErrMessage = null;
            }
        });

        return count;
    }

    public void DeleteCompletedRequestsCreatedBefore(DateTime createdBefore)
    {
        using var realm = ConnectionFactory();

        // Local and Unspecified kinds are both converted with ToUniversalTime, which treats
        // Unspecified as local time.
        var createdBeforeUtc = createdBefore.Kind == DateTimeKind.Utc ? createdBefore : createdBefore.ToUniversalTime();
        var createdBeforeOffset = new DateTimeOffset(createdBeforeUtc, TimeSpan.Zero);

        var completedRequests = realm.All<FontSyncUnsyncRequestDto>()
            .Filter("Status == $0 AND ErrCode != $1 AND CreatedAt < $2", [RequestStatus.Completed.ToString(), FontSyncUnsyncErrorCode.ApiError.ToString(), createdBeforeOffset]);

        realm.Write(() =>
        {
            realm.RemoveRange(completedRequests);
        });
    }

    public void CorrectRequestsStuckInProcessingState()
    {
        using var realm = ConnectionFactory();
        // Matches Processing requests of every user, not just one.
        var stuckRequests = realm.All<FontSyncUnsyncRequestDto>().Filter("Status == $0", [RequestStatus.Processing.ToString()]);

        realm.Write(() =>
        {
            foreach (var request in stuckRequests)
            {
                // Back in Pending, these requests are again picked up by GetRequestsToProcess and
                // no longer block their MD5 there.
                request.Status = RequestStatus.Pending.ToString();
            }
        });
    }

    protected override FontSyncUnsyncRequest ToDomain(FontSyncUnsyncRequestDto realmEntity) => realmEntity.ToDomain();

    protected override FontSyncUnsyncRequestDto ToRealm(FontSyncUnsyncRequest domainEntity) =>
        FontSyncUnsyncRequestDto.FromDomain(domainEntity);
}
