/*
 * Reply giving DeletedCount for the per-user delete, together with an optional Exception; a count
 * must be passed even when an exception is supplied.
 */
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;

namespace Quanero.Database.Contracts.ActorMessages;

public class DeleteUserSyncedAssetsForUserResponse(int deletedCount, Exception? exception = null) : IDbResponseMessage
{
    public DbId DbId { get; } = DbId.UnifiedDb;
    public int DeletedCount { get; } = deletedCount;
    public Exception? Exception { get; } = exception;
}
