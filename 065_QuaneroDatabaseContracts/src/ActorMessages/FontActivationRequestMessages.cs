/*
 * Request and response messages for creating a batch of font activation requests in the unified
 * database. The request carries the collection and an optional actor to reply to. A null Exception
 * on the response means success.
 */
using Akka.Actor;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Interfaces;
using Quanero.Database.Contracts.Models.Unified;

namespace Quanero.Database.Contracts.ActorMessages;

/// <summary>
/// Mensaje para solicitar creación de múltiples FontActivationRequests
/// </summary>
public class CreateFontActivationRequestsMessage : IDbRequestMessage
{
    /// <summary>
    /// DbId is set to UnifiedDb here and cannot be supplied by the caller, so these messages can
    /// only address the unified database.
    /// </summary>
    public CreateFontActivationRequestsMessage(IEnumerable<FontActivationRequest> fontActivationRequests, IActorRef? replyTo = null)
    {
        DbId = DbId.UnifiedDb;
        ReplyTo = replyTo;
        FontActivationRequests = fontActivationRequests;
    }

    public DbId DbId { get; }
    public IActorRef? ReplyTo { get; }
    public IEnumerable<FontActivationRequest> FontActivationRequests { get; }
}

/// <summary>
/// Respuesta del mensaje de creación de FontActivationRequests
/// </summary>
public class CreateFontActivationRequestsResponse : IDbResponseMessage
{
    public CreateFontActivationRequestsResponse(Exception? exception = null)
    {
        DbId = DbId.UnifiedDb;
        Exception = exception;
    }

    public DbId DbId { get; }
    public Exception? Exception { get; }
}
