/*
 * Messages for the font sync/unsync request queue in the unified database: fetching a page of one
 * user's requests created before a cutoff, updating one request, and creating a batch. Each
 * request carries an optional reply actor, and each response reports failure through Exception.
 * Only the fetch response returns data; the update and create responses carry just an optional
 * exception.
 */
using Akka.Actor;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.Database.Contracts.Requests;

namespace Quanero.Database.Contracts.ActorMessages;

public class GetFontSyncUnsyncRequestsToProcessMessage : IDbRequestMessage
{
    public GetFontSyncUnsyncRequestsToProcessMessage(
        string userId,
        PaginationInput paginationInput,
        DateTimeOffset requestCreatedBefore,
        IActorRef? replyTo = null)
    {
        DbId = DbId.UnifiedDb;
        ReplyTo = replyTo;
        UserId = userId;
        PaginationInput = paginationInput;
        RequestCreatedBefore = requestCreatedBefore;
    }

    public DbId DbId { get; }
    public IActorRef? ReplyTo { get; }
    public string UserId { get; }
    public PaginationInput PaginationInput { get; }
    public DateTimeOffset RequestCreatedBefore { get; }
}

public class GetFontSyncUnsyncRequestsToProcessResponse : IDbResponseMessage
{
    /// <summary>
    /// The success constructor leaves Exception null, which is how a reader tells a successful
    /// fetch from a failed one.
    /// </summary>
    public GetFontSyncUnsyncRequestsToProcessResponse(IList<FontSyncUnsyncRequest> requests)
    {
        DbId = DbId.UnifiedDb;
        Requests = requests;
    }

    /// <summary>
    /// The failure constructor chains to the success one with a new empty list, so DbId is still
    /// UnifiedDb and Requests is never null. Exception is then assigned after the chained
    /// constructor has run.
    /// </summary>
    public GetFontSyncUnsyncRequestsToProcessResponse(Exception exception) : this(new List<FontSyncUnsyncRequest>())
    {
        Exception = exception;
    }

    public DbId DbId { get; }
    public IList<FontSyncUnsyncRequest> Requests { get; }
    public Exception? Exception { get; }
}

public class UpdateFontSyncUnsyncRequestMessage : IDbRequestMessage
{
    public UpdateFontSyncUnsyncRequestMessage(FontSyncUnsyncRequest request, IActorRef? replyTo = null)
    {
        DbId = DbId.UnifiedDb;
        ReplyTo = replyTo;
        Request = request;
    }

    public DbId DbId { get; }
    public IActorRef? ReplyTo { get; }
    public FontSyncUnsyncRequest Request { get; }
}

public class UpdateFontSyncUnsyncRequestResponse : IDbResponseMessage
{
    public UpdateFontSyncUnsyncRequestResponse(Exception? exception = null)
    {
        DbId = DbId.UnifiedDb;
        Exception = exception;
    }

    public DbId DbId { get; }
    public Exception? Exception { get; }
}

public class CreateFontSyncUnsyncRequestMessage : IDbRequestMessage
{
    /// <summary>
    /// The create message takes a whole list, so a batch is sent as one message and answered by one
    /// response.
    /// </summary>
    public CreateFontSyncUnsyncRequestMessage(IList<FontSyncUnsyncRequest> requests, IActorRef? replyTo = null)
    {
        DbId = DbId.UnifiedDb;
        ReplyTo = replyTo;
        Requests = requests;
    }

    public DbId DbId { get; }
    public IActorRef? ReplyTo { get; }
    public IList<FontSyncUnsyncRequest> Requests { get; }
}

public class CreateFontSyncUnsyncRequestResponse : IDbResponseMessage
{
    public CreateFontSyncUnsyncRequestResponse(Exception? exception = null)
    {
        DbId = DbId.UnifiedDb;
        Exception = exception;
    }

    public DbId DbId { get; }
    public Exception? Exception { get; }
}
