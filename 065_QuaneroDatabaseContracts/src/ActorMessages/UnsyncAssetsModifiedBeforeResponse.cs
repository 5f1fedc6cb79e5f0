/*
 * Reply to the unsync request, carrying only an optional Exception that defaults to null.
 */
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;

namespace Quanero.Database.Contracts.ActorMessages;

public class UnsyncAssetsModifiedBeforeResponse(Exception? exception = null) : IDbResponseMessage
{
    public DbId DbId { get; } = DbId.UnifiedDb;
    public Exception? Exception { get; } = exception;
}
