/*
 * Request and response for getting cleanup request status counts for one user and correlation id
 * in the unified database. The request also carries an initial total count. The response returns a
 * CleanupRequestStatusCounts value or an exception.
 */
using Akka.Actor;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;
using Quanero.Database.Contracts.Results;

namespace Quanero.Database.Contracts.ActorMessages;

public class GetCleanupRequestStatusCountsMessage : IDbRequestMessage
{
    public GetCleanupRequestStatusCountsMessage(
        string userId,
        string correlationId,
        int initialTotalCount,
        IActorRef? replyTo = null)
    {
        DbId = DbId.UnifiedDb;
        ReplyTo = replyTo;
        UserId = userId;
        CorrelationId = correlationId;
        InitialTotalCount = initialTotalCount;
    }

    public DbId DbId { get; }
    public IActorRef? ReplyTo { get; }
    public string UserId { get; }
    public string CorrelationId { get; }
    public int InitialTotalCount { get; }
}

public class GetCleanupRequestStatusCountsResponse : IDbResponseMessage
{
    public GetCleanupRequestStatusCountsResponse(CleanupRequestStatusCounts counts)
    {
        Counts = counts;
    }

    public GetCleanupRequestStatusCountsResponse(Exception exception)
    {
        // On failure, Counts is built from six zeros, so readers get zero counts instead of null.
        // The success constructor leaves Exception null.
        Counts = new CleanupRequestStatusCounts(0, 0, 0, 0, 0, 0);
        Exception = exception;
    }

    public DbId DbId { get; } = DbId.UnifiedDb;
    public CleanupRequestStatusCounts Counts { get; }
    public Exception? Exception { get; }
}
