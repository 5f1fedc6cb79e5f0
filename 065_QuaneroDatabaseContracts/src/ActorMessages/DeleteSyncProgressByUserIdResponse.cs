/*
 * Reply to the sync progress delete, holding only an optional Exception that is null unless one is
 * passed.
 */
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;

namespace Quanero.Database.Contracts.ActorMessages;

public class DeleteSyncProgressByUserIdResponse(Exception? exception = null) : IDbResponseMessage
{
    public DbId DbId { get; } = DbId.UnifiedDb;
    public Exception? Exception { get; } = exception;
}
