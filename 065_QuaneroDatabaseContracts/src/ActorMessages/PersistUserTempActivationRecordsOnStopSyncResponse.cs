/*
 * Reply reporting PersistedCount; the Exception constructor chains with a count of 0, so a zero
 * count alone does not tell success from failure.
 */
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;

namespace Quanero.Database.Contracts.ActorMessages;

public class PersistUserTempActivationRecordsOnStopSyncResponse(int persistedCount)
    : IDbResponseMessage
{
    public PersistUserTempActivationRecordsOnStopSyncResponse(Exception exception)
        : this(0)
    {
        Exception = exception;
    }

    public DbId DbId { get; } = DbId.UnifiedDb;
    public int PersistedCount { get; } = persistedCount;
    public Exception? Exception { get; }
}
