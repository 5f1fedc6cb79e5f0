/*
 * Request and response messages that fetch one page of audit requests waiting to be processed in
 * the unified database. The request carries a PaginationInput and an optional reply target. The
 * response carries either the fetched list or an exception.
 */
using Akka.Actor;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.Database.Contracts.Requests;

namespace Quanero.Database.Contracts.ActorMessages;

public class GetAuditRequestsToProcessMessage : IDbRequestMessage
{
    public GetAuditRequestsToProcessMessage(PaginationInput paginationInput, IActorRef? replyTo = null)
    {
        DbId = DbId.UnifiedDb;
        ReplyTo = replyTo;
        PaginationInput = paginationInput;
    }

    public DbId DbId { get; }
    public IActorRef? ReplyTo { get; }

    public PaginationInput PaginationInput { get; }
}

public class GetAuditRequestsToProcessResponse : IDbResponseMessage
{
    /// <summary>
    /// Constructor for a successful fetch; Exception stays null.
    /// </summary>
    public GetAuditRequestsToProcessResponse(IList<AuditRequest> requests)
    {
        DbId = DbId.UnifiedDb;
        Requests = requests;
    }

    public DbId DbId { get; }
    public IList<AuditRequest> Requests { get; }
    public Exception? Exception { get; }

    /// <summary>
    /// Constructor alternativo para enviar error
    /// </summary>
    /// <param name="exception"></param>
    public GetAuditRequestsToProcessResponse(Exception exception) : this(new List<AuditRequest>())
    {
        // This constructor chains to the list constructor, so Requests is an empty list rather
        // than null on failure. Check Exception before reading an empty list as "nothing to
        // process".
        Exception = exception;
    }
}
