/*
 * Two maintenance request and response pairs for the unified database: one for correcting
 * sync/unsync requests stuck in a processing state, and one for resetting requests whose API call
 * failed. Neither request takes parameters besides the reply actor.
 */
using Akka.Actor;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;

namespace Quanero.Database.Contracts.ActorMessages;

public class CorrectRequestsStuckInProcessingStateMessage : IDbRequestMessage
{
    public CorrectRequestsStuckInProcessingStateMessage(IActorRef? replyTo = null)
    {
        DbId = DbId.UnifiedDb;
        ReplyTo = replyTo;
    }

    public DbId DbId { get; }
    public IActorRef? ReplyTo { get; }
}

public class CorrectRequestsStuckInProcessingStateResponse : IDbResponseMessage
{
    public CorrectRequestsStuckInProcessingStateResponse(Exception? exception = null)
    {
        DbId = DbId.UnifiedDb;
        Exception = exception;
    }

    public DbId DbId { get; }
    public Exception? Exception { get; }
}

public class ResetFailedApiRequestsMessage : IDbRequestMessage
{
    public ResetFailedApiRequestsMessage(IActorRef? replyTo = null)
    {
        DbId = DbId.UnifiedDb;
        ReplyTo = replyTo;
    }

    public DbId DbId { get; }
    public IActorRef? ReplyTo { get; }
}

public class ResetFailedApiRequestsResponse : IDbResponseMessage
{
    /// <summary>
    /// Both arguments are optional. A response built with no arguments means zero resets and no
    /// error, and a failure reply must pass a count first, as in (0, ex).
    /// </summary>
    public ResetFailedApiRequestsResponse(int resetCount = 0, Exception? exception = null)
    {
        DbId = DbId.UnifiedDb;
        ResetCount = resetCount;
        Exception = exception;
    }

    public DbId DbId { get; }
    public int ResetCount { get; }
    public Exception? Exception { get; }
}
