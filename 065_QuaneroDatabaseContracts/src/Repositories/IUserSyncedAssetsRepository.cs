/*
 * Storage contract for a user's synced assets. Callers can page out assets still to be processed,
 * add assets and unsync those modified before a cutoff. It can also reset and count the processed
 * flag, read the latest cursor, delete a user's assets and list their synced font MD5s, and an
 * AssetsChanged event announces changes.
 */
using Quanero.Database.Contracts.Models.Unified;
using Quanero.Database.Contracts.Requests;

namespace Quanero.Database.Contracts.Repositories;

public interface IUserSyncedAssetsRepository : IEntityRepository<UserSyncedAsset>
{
    event EventHandler? AssetsChanged;
    /// <summary>
    /// userId is nullable here, unlike the other per-user members.
    /// </summary>
    IList<UserSyncedAsset> GetAssetsNeedsToBeProcessed(
        string? userId,
        PaginationInput paginationInput);
    
    void AddSyncedAssets(IEnumerable<UserSyncedAsset> assets);
    void UnsyncAssetsModifiedBefore(string userId, DateTime modifiedBefore);
    /// <summary>
    /// The result is a nullable int, so callers must handle a missing cursor.
    /// </summary>
    int? GetLatestCursorId(string userId);
    void ResetIsProcessedStateForUser(string userId);
    int GetCountByProcessedStateForUser(string userId, bool isProcessed);
    int DeleteAssetsForUser(string userId);
    ISet<string> GetSyncedFontMd5sForUser(string userId);
    int GetSyncedAssetsCountForUser(string userId);
}
