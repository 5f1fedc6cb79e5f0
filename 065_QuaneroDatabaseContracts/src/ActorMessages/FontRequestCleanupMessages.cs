/*
 * Request and response for deleting completed font download requests created before a cutoff in
 * the unified database. The response carries only an optional exception, not a deleted count.
 */
using Akka.Actor;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;

namespace Quanero.Database.Contracts.ActorMessages;

public class DeleteCompletedFontDownloadRequestsCreatedBeforeMessage : IDbRequestMessage
{
    /// <summary>
    /// The cutoff is a DateTimeOffset, so it compares as an absolute instant whatever offset it was
    /// created with.
    /// </summary>
    public DeleteCompletedFontDownloadRequestsCreatedBeforeMessage(DateTimeOffset createdBeforeUtc, IActorRef? replyTo = null)
    {
        DbId = DbId.UnifiedDb;
        ReplyTo = replyTo;
        CreatedBeforeUtc = createdBeforeUtc;
    }

    public DbId DbId { get; }
    public IActorRef? ReplyTo { get; }
    public DateTimeOffset CreatedBeforeUtc { get; }
}

public class DeleteCompletedFontDownloadRequestsCreatedBeforeResponse : IDbResponseMessage
{
    public DeleteCompletedFontDownloadRequestsCreatedBeforeResponse(Exception? exception = null)
    {
        DbId = DbId.UnifiedDb;
        Exception = exception;
    }

    public DbId DbId { get; }
    public Exception? Exception { get; }
}
