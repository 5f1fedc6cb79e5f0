/*
 * Storage contract for per-user temporary activation records. Callers can fetch or delete all of
 * one user's records or delete a given list, and SyncRecords takes records to add and records to
 * delete in one call.
 */
using Quanero.Database.Contracts.Models.Unified;

namespace Quanero.Database.Contracts.Repositories;

public interface IUserTempActivationRecordRepository : IEntityRepository<UserTempActivationRecord>
{
    IList<UserTempActivationRecord> GetRecordsForUser(string userId);
    void DeleteRecords(IList<UserTempActivationRecord> records);
    /// <summary>
    /// Unlike DeleteRecords, this returns a list of records.
    /// </summary>
    IList<UserTempActivationRecord> DeleteRecordsForUser(string userId);
    void SyncRecords(
        IList<UserTempActivationRecord> recordsToAdd,
        IList<UserTempActivationRecord> recordsToDelete);
}
