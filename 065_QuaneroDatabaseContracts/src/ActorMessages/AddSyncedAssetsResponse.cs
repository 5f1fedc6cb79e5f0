/*
 * Reply to the add request: a null Exception means no error was reported, otherwise it holds the
 * failure.
 */
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;

namespace Quanero.Database.Contracts.ActorMessages;

public class AddSyncedAssetsResponse(Exception? exception = null) : IDbResponseMessage
{
    public DbId DbId { get; } = DbId.UnifiedDb;
    public Exception? Exception { get; } = exception;
}
