using Akka.Actor;
using Akka.Event;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.ZeroMqDealer.Contracts.Interfaces;
using Quanero.ZeroMqRequestHandlers.Contracts.Enums;
using Quanero.ZeroMqRequestHandlers.Contracts.Models;

namespace Quanero.ZeroMqRequestHandlers.Handlers;

/// <summary>
/// Base class for ZeroMQ request handlers with common functionality for:
/// - Request validation
/// - Response handling
/// </summary>
public abstract class BaseZeroMqHandler : ReceiveActor
{
    /// <summary>
    /// Initializes a new instance of the BaseZeroMqHandler class.
    /// </summary>
    protected BaseZeroMqHandler(
        IJsonParser jsonParser,
        IZeroMqClient zeroMqClient)
    {
        JsonParser = jsonParser;
        ZeroMqClient = zeroMqClient;
        // Context is available only while the actor is being constructed or is handling a message,
        // so the logger is captured here.
        Logger = Context.GetLogger();
    }

    /// <summary>
    /// Gets the JSON parser used for serialization and deserialization.
    /// </summary>
    protected IJsonParser JsonParser { get; }

    /// <summary>
    /// Gets the ZeroMQ client used for sending responses and broadcasting events.
    /// </summary>
    protected IZeroMqClient ZeroMqClient { get; }

    /// <summary>
    /// Gets the logger for this actor.
    /// </summary>
    protected ILoggingAdapter Logger { get; }

    /// <summary>
    /// Gets validated data from a wrapper, throwing if validation failed.
    /// </summary>
    protected static T GetValidatedData<T>(ZeroMqMessageWrapper<T> wrapper) where T : class
    {
        // A validation failure recorded on the wrapper is rethrown so the calling handler's catch
        // turns it into an error reply.
        if (wrapper.ValidationException != null)
        {
            throw wrapper.ValidationException;
        }

        var data = wrapper.Data;
        // Missing data without a recorded failure is still an error, so callers never get null
        // back.
        if (data == null)
        {
            throw new InvalidOperationException("Request data is null but no validation exception was set");
        }

        return data;
    }

    /// <summary>
    /// Sends a response to the original caller via ZeroMQ.
    /// </summary>
    protected void SendResponseToSender<T>(ZeroMqMessageWrapper<T> requestMessage, ZeroMqResponseEvent responseEvent, object responseData) where T : class
    {
        // responseData is typed object, so this binds the generic overload with T as object.
        SendResponseToSender(requestMessage.Context, responseEvent, responseData);
    }

    /// <summary>
    /// Sends a response to the original caller via ZeroMQ using the request context.
    /// </summary>
    protected void SendResponseToSender<T>(ZeroMqRequestContext requestContext, ZeroMqResponseEvent responseEvent, T responseData) where T : class
    {
        var eventName = responseEvent.ToEventName();
        var jsonResponse = JsonParser.Serialize(responseData);
        // The request's CorrelationId goes back with the reply so the client can match it to its
        // request.
        ZeroMqClient.SendEvent(requestContext.SenderId, eventName, jsonResponse, requestContext.CorrelationId);
    }

    /// <summary>
    /// Broadcasts an event to all connected clients via ZeroMQ.
    /// </summary>
    protected void BroadcastEvent<T>(ZeroMqBroadcastEvent eventName, T data) where T : class
    {
        var eventNameString = eventName.ToEventName();
        var jsonEvent = JsonParser.Serialize(data);
        // "ALL" as receiver addresses every connected client; each broadcast gets a fresh Guid
        // correlation id because there is no request to correlate with.
        ZeroMqClient.SendEvent("ALL", eventNameString, jsonEvent, Guid.NewGuid().ToString());
    }

    /// <summary>
    /// Sends a response directly via ZeroMQ and to the original sender actor.
    /// This is useful when you need to both respond to a request and notify other actors.
    /// </summary>
    protected void SendResponseToZeroMq<T>(ZeroMqRequestContext context, ZeroMqResponseEvent responseEvent, IActorRef sender, T responseData) where T : class
    {
        SendResponseToSender(context, responseEvent, responseData);
        // The same payload object goes to the ZeroMQ client first, then to the actor.
        sender.Tell(responseData);
    }

    /// <summary>
    /// Sends an error response to the original caller.
    /// </summary>
    protected void SendErrorResponse<T>(ZeroMqMessageWrapper<T> wrapper, ZeroMqResponseEvent responseEvent, string errorMessage) where T : class
    {
        // Matches the Success = false / Message shape the state handler builds inline for its
        // error reply.
        var errorPayload = new
        {
            Success = false,
            Message = errorMessage
        };
        SendResponseToSender(wrapper, responseEvent, errorPayload);
    }

    /// <summary>
    /// Context for a response that needs to be sent back to the caller
    /// </summary>
    public sealed record ResponseContext<TResponse>(
        TResponse Response,
        ZeroMqRequestContext RequestContext,
        IActorRef OriginalSender,
        ZeroMqResponseEvent ResponseEvent
    );

    /// <summary>
    /// Context for a failure response that needs to be sent back to the caller
    /// </summary>
    public sealed record RequestFailure(
        ZeroMqRequestContext RequestContext,
        IActorRef OriginalSender,
        ZeroMqResponseEvent ResponseEvent,
        Exception Exception
    );
}
