/*
 * Storage contract for sync progress records, with a save, a per-user delete and a calculated
 * SyncProgressContext.
 */
using Quanero.Database.Contracts.Models.Unified;
using Quanero.Database.Contracts.Results;

namespace Quanero.Database.Contracts.Repositories;

public interface ISyncProgressRepository : IEntityRepository<SyncProgress>
{
    /// <summary>
    /// Both userId and the result are nullable.
    /// </summary>
    SyncProgressContext? CalculateSyncProgressContext(string? userId);
    void SaveSyncProgress(SyncProgress progress);
    void DeleteByUserId(string userId);
}
