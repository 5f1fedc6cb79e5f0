/*
 * Defines messages for saving and reading the current OfflineStateRecord in the unified database.
 * SaveOfflineState carries the record and gets back a response holding only an optional exception.
 * GetCurrentOfflineState takes no input, and its response carries a nullable record or an
 * exception.
 */
using Akka.Actor;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;
using Quanero.Database.Contracts.Models.Unified;

namespace Quanero.Database.Contracts.ActorMessages;

public class SaveOfflineState : IDbRequestMessage
{
    public DbId DbId { get; }
    public IActorRef? ReplyTo { get; }
    public OfflineStateRecord State { get; }

    public SaveOfflineState(OfflineStateRecord state, IActorRef? replyTo = null)
    {
        DbId = DbId.UnifiedDb;
        ReplyTo = replyTo;
        State = state;
    }
}

public class SaveOfflineStateResponse : IDbResponseMessage
{
    public DbId DbId { get; }
    public Exception? Exception { get; }

    /// <summary>
    /// The single optional parameter serves both outcomes: no argument means success, and an
    /// exception means failure.
    /// </summary>
    public SaveOfflineStateResponse(Exception? exception = null)
    {
        DbId = DbId.UnifiedDb;
        Exception = exception;
    }
}

public class GetCurrentOfflineState : IDbRequestMessage
{
    public DbId DbId { get; }
    public IActorRef? ReplyTo { get; }

    public GetCurrentOfflineState(IActorRef? replyTo = null)
    {
        DbId = DbId.UnifiedDb;
        ReplyTo = replyTo;
    }
}

public class GetCurrentOfflineStateResponse : IDbResponseMessage
{
    public DbId DbId { get; } = DbId.UnifiedDb;
    public OfflineStateRecord? State { get; }
    public Exception? Exception { get; }

    /// <summary>
    /// State may be null with Exception also null, so a missing record is a success case separate
    /// from a failure.
    /// </summary>
    public GetCurrentOfflineStateResponse(OfflineStateRecord? state)
    {
        State = state;
        Exception = null;
    }

    public GetCurrentOfflineStateResponse(Exception exception)
    {
        State = null;
        Exception = exception;
    }
}
