/*
 * Stores each user's synced font assets in Realm and tracks two flags on each row: IsSynced and
 * IsProcessed. IsSynced says whether the asset is currently synced. IsProcessed says whether an
 * activation pass has handled the current IsSynced value. Sync writes go through AddSyncedAssets
 * and UnsyncAssetsModifiedBefore, which clear IsProcessed when IsSynced changes. The processing
 * side pages through unprocessed rows and writes the flag back through BulkUpdate. The methods
 * that change rows raise AssetsChanged after their write has committed.
 */
using Quanero.Database.Contracts.Dto.Unified;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.Database.Contracts.Interfaces;
using Quanero.Database.Contracts.Repositories;
using Quanero.Database.Contracts.Requests;
using Quanero.Database.Core.Realm;
using Realms;

namespace Quanero.Database.Core.Unified;

public class UserSyncedAssetsRepository : RealmBaseEntityRepository<UserSyncedAsset, UserSyncedAssetDto>, IUserSyncedAssetsRepository
{
    public event EventHandler? AssetsChanged;

    /// <summary>
    /// Supplies the font activation records that ResetIsProcessedStateForUser compares against.
    /// </summary>
    private IFontActivationRecordRepository _recordRepository;

    public UserSyncedAssetsRepository(IUnifiedDbSetup dbSetup, IFontActivationRecordRepository recordRepository)
        : base(dbSetup.CreateConnection)
    {
        _recordRepository = recordRepository;
    }

    public IList<UserSyncedAsset> GetAssetsNeedsToBeProcessed(string userId, PaginationInput paginationInput)
    {
        using Realms.Realm realm = ConnectionFactory();
        
        // The oldest activity comes first, so the pages follow the order in which activity
        // happened.
        string query = "UserId == $0 AND IsProcessed == $1 SORT(LastActivityTime ASC)";
        var allAssetsNeedsToBeProcessed = realm.All<UserSyncedAssetDto>()
            .Filter(query, userId, false);

        var retList = new List<UserSyncedAssetDto>();

        // Page is counted from 1. With Page 3 and PageSize 10, startIndex is 20, so rows 0 to 19
        // are skipped and rows 20 to 29 are returned. A Page of 1 or less gives an index of zero
        // or below, so no rows are skipped.
        var startIndex = ((paginationInput.Page - 1) * paginationInput.PageSize);
        var startCount = 0;
        foreach (var item in allAssetsNeedsToBeProcessed)
        {
            if (retList.Count >= paginationInput.PageSize)
                break;
            else if (startCount < startIndex)
            {
                startCount++;
                continue;
            }
            
            retList.Add(item);
        }

        var temp = new List<UserSyncedAsset>();
        // The conversion runs before the realm is disposed at the end of the method, while the
        // live objects can still be read.
        temp.AddRange(retList.Select(ToDomain));
        return temp;
    }

    public int? GetLatestCursorId(string userId)
    {
        using var realm = ConnectionFactory();

        var latestUserSyncedAssetDto = realm.All<UserSyncedAssetDto>()
            .Filter("UserId == $0 SORT(CursorId DESC)", userId)
            .FirstOrDefault();

        // The first row in descending order holds the highest CursorId. The result is null when
        // the user has no rows.
        return latestUserSyncedAssetDto?.CursorId;
    }

    /// <summary>
    /// Stores the processed flag of assets read earlier (the activation pass marks what it handled).
    /// The other fields stay as stored: a sync that wrote the row since keeps its values, and a row
    /// whose IsSynced changed since stays unprocessed for the next pass.
    /// </summary>
    public override void BulkUpdate(IEnumerable<UserSyncedAsset> entities)
    {
        using Realms.Realm realm = ConnectionFactory();
        realm.Write(() =>
        {
            foreach (var item in entities)
            {
                var existing = realm.Find<UserSyncedAssetDto>(item.Id);
                if (existing is not null && existing.IsSynced == item.IsSynced)
                {
                    existing.IsProcessed = item.IsProcessed;
                }
            }
        });
    }

    public void AddSyncedAssets(IEnumerable<UserSyncedAsset> assets)
    {
        using Realms.Realm realm = ConnectionFactory();
        realm.Write(() =>
        {
            foreach (var item in assets)
            {
                var existing = realm.Find<UserSyncedAssetDto>(item.Id);
                if (existing is null)
                {
                    // ToRealm creates a new row, so IsProcessed takes whatever value the incoming
                    // item carries.
                    realm.Add(ToRealm(item));
                }
                else
                {
                    // The comparison must happen before IsSynced is overwritten.
                    var changeInStatus = existing.IsSynced != item.IsSynced;
                    existing.IsSynced = item.IsSynced;
                    existing.LastActivityTime = item.LastActivityTime;
                    existing.CursorId = item.CursorId;
                    existing.FontMd5 = item.FontMd5;
                    existing.ModifiedAt = item.ModifiedAt;
                    if (changeInStatus)
                    {
                        // A flip in sync status makes the row pending again, so the next
                        // activation pass handles the new state.
                        existing.IsProcessed = false;
                        existing.SyncStatusModifiedAt = item.SyncStatusModifiedAt;
                    }
                }
            }
        });
        // The event is raised after the write has committed, even when the input was empty or
        // nothing changed.
        AssetsChanged?.Invoke(this, EventArgs.Empty);
    }

    public void UnsyncAssetsModifiedBefore(string userId, DateTime modifiedBefore)
    {
        using Realms.Realm realm = ConnectionFactory();
        // ToUniversalTime treats an Unspecified kind as local time. The DateTimeOffset constructor
        // rejects a zero offset for a Local time, so the value is converted to UTC first.
        var utc = modifiedBefore.Kind == DateTimeKind.Utc ? modifiedBefore : modifiedBefore.ToUniversalTime();
        var cutoff = new DateTimeOffset(utc, TimeSpan.Zero);
        realm.Write(() =>
        {
            var stale = realm.All<UserSyncedAssetDto>()
                .Filter("UserId == $0 AND IsSynced == true AND ModifiedAt < $1", userId, cutoff);

            foreach (var asset in stale)
            {
                asset.IsSynced = false;
                asset.IsProcessed = false;
                asset.SyncStatusModifiedAt = DateTime.UtcNow;
                asset.ModifiedAt = DateTime.UtcNow;
            }
        });

        AssetsChanged?.Invoke(this, EventArgs.Empty);
    }
    /// <summary>
    /// Clears IsProcessed for processed rows whose activation record no longer matches their sync
    /// state. The records are looked up by MD5 before the write transaction starts.
    /// </summary>
    public void ResetIsProcessedStateForUser(string userId)
    {
        using Realms.Realm realm = ConnectionFactory();

        var processed = realm.All<UserSyncedAssetDto>()
            .Filter("UserId == $0 AND IsProcessed == $1", userId, true)
            .ToList();

        if (processed.Count == 0)
            return;

        var md5s = processed.Select(p => p.FontMd5).Distinct().ToList();
        var recordsByMd5 = _recordRepository.GetRecordsByMd5s(md5s);

        realm.Write(() =>
        {
            foreach (var asset in processed)
            {
                // An MD5 with no records gives an empty list instead of a missing key.
                var records = recordsByMd5.GetValueOrDefault(asset.FontMd5, new List<FontActivationRecord>());
                List<FontActivationRecord> temp = [];
                temp.AddRange(
                    records.Where(r => r.UserId == userId && r.Source == FontSource.Collection)
                );

                // A usable record exists only when exactly one Collection-source record belongs to
                // this user. Zero or several matches count as none, and the row is reset.
                var records2 = temp.Count > 1 || temp.Count == 0 ? null : temp[0];

                var targetState = asset.IsSynced ? FontActivationState.Activated : FontActivationState.Deactivated;
                // For example, a synced asset whose record targets Deactivated is reset. A synced
                // asset whose record targets Activated stays processed.
                if (records2 == null || records2.TargetActivationState != targetState)
                    asset.IsProcessed = false;
            }
        });

        // Raised whenever at least one processed row was examined, even if no flag was changed.
        AssetsChanged?.Invoke(this, EventArgs.Empty);
    }
    public int GetCountByProcessedStateForUser(string userId, bool isProcessed)
    {
        using Realms.Realm realm = ConnectionFactory();

        return realm.All<UserSyncedAssetDto>()
            .Filter("UserId == $0 AND IsProcessed == $1", userId, isProcessed)
            .Count();
    }

    public int DeleteAssetsForUser(string userId)
    {
        using var realm = ConnectionFactory();

        var toRemove = realm.All<UserSyncedAssetDto>()
            .Filter("UserId == $0", userId);

        // The count is taken before removal, because the live result set empties once its rows are
        // removed.
        int count = toRemove.Count();
        if (count == 0)
            return 0;

        realm.Write(() =>
        {
            realm.RemoveRange(toRemove);
        });

        AssetsChanged?.Invoke(this, EventArgs.Empty);

        return count;
    }

    public ISet<string> GetSyncedFontMd5sForUser(string userId)
    {
        using var realm = ConnectionFactory();

        var synced = realm.All<UserSyncedAssetDto>()
            .Filter("UserId == $0 AND IsSynced == true", userId);

        // Several assets with the same MD5 appear only once in the set.
        var md5Set = new HashSet<string>();
        foreach (var asset in synced)
        {
            md5Set.Add(asset.FontMd5);
        }

        return md5Set;
    }

    public int GetSyncedAssetsCountForUser(string userId)
    {
        using var realm = ConnectionFactory();

        return realm.All<UserSyncedAssetDto>()
            .Filter("UserId == $0 AND IsSynced == true", userId)
            .Count();
    }

    protected override UserSyncedAsset ToDomain(UserSyncedAssetDto realmEntity)
    {
        return realmEntity.ToDomain();
    }

    protected override UserSyncedAssetDto ToRealm(UserSyncedAsset domainEntity)
    {
        return UserSyncedAssetDto.FromDomain(domainEntity);
    }
}
