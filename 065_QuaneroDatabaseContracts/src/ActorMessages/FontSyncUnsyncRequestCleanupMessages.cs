/*
 * Request and response for deleting completed font sync/unsync requests created before a cutoff in
 * the unified database. The response carries only an optional exception.
 */
using Akka.Actor;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;

namespace Quanero.Database.Contracts.ActorMessages;

public class DeleteCompletedFontSyncUnsyncRequestsMessage : IDbRequestMessage
{
    /// <summary>
    /// CreatedBefore is a plain DateTime with no offset, so the sender and the handler must agree
    /// on whether it holds local or UTC time.
    /// </summary>
    public DeleteCompletedFontSyncUnsyncRequestsMessage(DateTime createdBefore, IActorRef? replyTo = null)
    {
        DbId = DbId.UnifiedDb;
        CreatedBefore = createdBefore;
        ReplyTo = replyTo;
    }

    public DbId DbId { get; }
    public DateTime CreatedBefore { get; }
    public IActorRef? ReplyTo { get; }
}

public class DeleteCompletedFontSyncUnsyncRequestsResponse : IDbResponseMessage
{
    public DeleteCompletedFontSyncUnsyncRequestsResponse(Exception? exception = null)
    {
        DbId = DbId.UnifiedDb;
        Exception = exception;
    }

    public DbId DbId { get; }
    public Exception? Exception { get; }
}
