/*
 * Reply to the temp activation record sync, holding only an optional Exception, which is null by
 * default.
 */
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;

namespace Quanero.Database.Contracts.ActorMessages;

public class SyncUserTempActivationRecordsResponse(Exception? exception = null) : IDbResponseMessage
{
    public DbId DbId { get; } = DbId.UnifiedDb;
    public Exception? Exception { get; } = exception;
}
