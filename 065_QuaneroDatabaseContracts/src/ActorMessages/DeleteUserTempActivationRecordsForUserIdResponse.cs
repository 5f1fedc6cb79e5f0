/*
 * Reply listing the UserTempActivationRecord entries that were removed for a user, or, through the
 * second constructor, a failure instead.
 */
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;
using Quanero.Database.Contracts.Models.Unified;

namespace Quanero.Database.Contracts.ActorMessages;

public class DeleteUserTempActivationRecordsForUserIdResponse(IList<UserTempActivationRecord> deletedRecords)
    : IDbResponseMessage
{
    /// <summary>
    /// On the failure path DeletedRecords is a new empty list rather than null, so read Exception
    /// first to tell failure from no deletions.
    /// </summary>
    public DeleteUserTempActivationRecordsForUserIdResponse(Exception exception)
        : this(new List<UserTempActivationRecord>())
    {
        Exception = exception;
    }

    public IList<UserTempActivationRecord> DeletedRecords { get; } = deletedRecords;
    public Exception? Exception { get; }
    public DbId DbId { get; } = DbId.UnifiedDb;
}
