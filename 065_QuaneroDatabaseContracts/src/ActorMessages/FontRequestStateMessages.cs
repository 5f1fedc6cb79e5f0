/*
 * Request and response for correcting font download requests stuck in processing in the unified
 * database. The request has no parameters besides the reply actor, and the response carries only
 * an optional exception.
 */
using Akka.Actor;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;

namespace Quanero.Database.Contracts.ActorMessages;

public class CorrectFontDownloadRequestsStuckInProcessingMessage : IDbRequestMessage
{
    public CorrectFontDownloadRequestsStuckInProcessingMessage(IActorRef? replyTo = null)
    {
        DbId = DbId.UnifiedDb;
        ReplyTo = replyTo;
    }

    public DbId DbId { get; }
    public IActorRef? ReplyTo { get; }
}

public class CorrectFontDownloadRequestsStuckInProcessingResponse : IDbResponseMessage
{
    public CorrectFontDownloadRequestsStuckInProcessingResponse(Exception? exception = null)
    {
        DbId = DbId.UnifiedDb;
        Exception = exception;
    }

    public DbId DbId { get; }
    public Exception? Exception { get; }
}
