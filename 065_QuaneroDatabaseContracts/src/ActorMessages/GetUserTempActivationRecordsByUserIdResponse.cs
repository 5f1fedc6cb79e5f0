/*
 * Reply listing a user's UserTempActivationRecord entries, or a failure.
 */
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;
using Quanero.Database.Contracts.Models.Unified;

namespace Quanero.Database.Contracts.ActorMessages;

public class GetUserTempActivationRecordsByUserIdResponse(IList<UserTempActivationRecord> records)
    : IDbResponseMessage
{
    /// <summary>
    /// Failure path stores the Exception with an empty list, so Records can be read without a null
    /// check.
    /// </summary>
    public GetUserTempActivationRecordsByUserIdResponse(Exception exception)
        : this(new List<UserTempActivationRecord>())
    {
        Exception = exception;
    }

    public IList<UserTempActivationRecord> Records { get; } = records;
    public Exception? Exception { get; }
    public DbId DbId { get; } = DbId.UnifiedDb;
}
