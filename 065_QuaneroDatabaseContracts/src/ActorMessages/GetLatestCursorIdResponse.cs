/*
 * Reply whose CursorId is a nullable int, so it may hold no value; Exception is optional and null
 * by default.
 */
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;

namespace Quanero.Database.Contracts.ActorMessages;

public class GetLatestCursorIdResponse(int? cursorId, Exception? exception = null) : IDbResponseMessage
{
    public DbId DbId { get; } = DbId.UnifiedDb;
    public int? CursorId { get; } = cursorId;
    public Exception? Exception { get; } = exception;
}
