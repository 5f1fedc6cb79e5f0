/*
 * Serves ZeroMQ client queries for background service state and pushes that state to every client
 * whenever it changes. A client request is validated, answered by Asking the state actor, and
 * replied to the requesting sender id with its correlation id. On start the actor subscribes to
 * change notifications and asks for the current state with a plain Tell, so that reply arrives
 * later as an ordinary message and is broadcast too. On stop it unsubscribes.
 */
using Akka.Actor;
using Akka.Event;

using Quanero.Shareable.Contracts.Interfaces;
using Quanero.ZeroMqDealer.Contracts.Interfaces;
using Quanero.ZeroMqRequestHandlers.Contracts.ActorMessages;
using Quanero.ZeroMqRequestHandlers.Contracts.Enums;
using Quanero.ZeroMqRequestHandlers.Contracts.Models;

namespace Quanero.ZeroMqRequestHandlers.Handlers;

/// <summary>
/// Handler for background service state request messages from ZeroMQ clients.
/// Queries and provides the current state of background services.
/// </summary>
public class BackgroundServiceStateRequestHandler : BaseZeroMqHandler
{
    private readonly IActorRef _backgroundServiceStateActor;

    public BackgroundServiceStateRequestHandler(
        IJsonParser jsonParser,
        IZeroMqClient zeroMqClient,
        IActorRef backgroundServiceStateActor)
        : base(jsonParser, zeroMqClient)
    {
        // The request handler is registered with ReceiveAsync, so this actor's mailbox is
        // suspended while the Ask is awaited, and change notifications queue up until the reply is
        // sent.
        _backgroundServiceStateActor = backgroundServiceStateActor;

        // Register message type handlers
        ReceiveAsync<ZeroMqMessageWrapper<ZeroMqGetBackgroundServiceStateRequest>>(HandleGetBackgroundServiceStateRequest);
        Receive<BackgroundServiceStateChanged>(HandleBackgroundServiceStateChanged);
        // Only replies to the Tell in PreStart land here, because the Ask in the request handler
        // receives its reply through its own temporary actor.
        Receive<GetBackgroundServiceStateResponse>(HandleGetBackgroundServiceStateResponse);
    }

    private async Task HandleGetBackgroundServiceStateRequest(ZeroMqMessageWrapper<ZeroMqGetBackgroundServiceStateRequest> wrapper)
    {
        Logger.Info(
            "Workflow {WorkflowName} starts at {Timestamp}, CorrelationId: {CorrelationId}",
            "Get background service state",
            DateTime.UtcNow,
            wrapper.Context.CorrelationId ?? "N/A");

        // GetValidatedData throws if the wrapper carries a validation exception or null data. Its
        // return value is discarded, since the request has no fields to use. Either throw goes to
        // the catch below and produces a failure reply.
        try
        {
            // Get validated data - throws if validation failed
            GetValidatedData(wrapper);

            // Query the background service state actor for current state
            var stateResponse = await _backgroundServiceStateActor
                .Ask<GetBackgroundServiceStateResponse>(new GetBackgroundServiceState());

            // Send success response to the requesting client
            SendResponseToSender(
                wrapper.Context,
                ZeroMqResponseEvent.GetBackgroundServiceStateResponse,
                new
                {
                    Success = true,
                    State = stateResponse.State,
                    StateModifiedAt = stateResponse.StateModifiedAt,
                    Timestamp = DateTimeOffset.UtcNow
                });

            // Logged only after SendResponseToSender returned without throwing.
            Logger.Info(
                "Workflow {WorkflowName} message enqueued at {Timestamp}, CorrelationId: {CorrelationId}",
                "Get background service state",
                DateTime.UtcNow,
                wrapper.Context.CorrelationId ?? "N/A");
        }
        catch (Exception ex)
        {
            // The exception text is kept in the log only. The client receives a fixed message with
            // Success set to false and no state fields.
            Logger.Error(
                ex,
                "Workflow {WorkflowName} failed at {Timestamp}, Reason: Error handling GET_BACKGROUND_SERVICE_STATE request - {Reason}, CorrelationId: {CorrelationId}",
                "Get background service state",
                DateTime.UtcNow,
                ex.Message,
                wrapper.Context.CorrelationId ?? "N/A");

            // Send error response to the requesting client
            SendResponseToSender(
                wrapper.Context,
                ZeroMqResponseEvent.GetBackgroundServiceStateResponse,
                new
                {
                    Success = false,
                    Message = "Failed to retrieve background service state"
                });
        }
        finally
        {
            // The sender actor is always told true, whether the reply to the client was a success
            // or a failure.
            Sender.Tell(true);
        }
    }

    /// <summary>
    /// The base class sends broadcasts to the "ALL" target with a fresh Guid correlation id.
    /// Timestamp is the time of sending, while StateModifiedAt carries the time of the change.
    /// </summary>
    private void HandleBackgroundServiceStateChanged(BackgroundServiceStateChanged msg)
    {
        // Broadcast the event to all connected clients
        BroadcastEvent(
            ZeroMqBroadcastEvent.BackgroundServiceStateChanged,
            new
            {
                State = msg.NewState,
                StateModifiedAt = msg.StateModifiedAt,
                Timestamp = DateTimeOffset.UtcNow
            });
    }

    /// <summary>
    /// The same event name is used as for a change, so clients handle the startup state exactly
    /// like a later change.
    /// </summary>
    private void HandleGetBackgroundServiceStateResponse(GetBackgroundServiceStateResponse response)
    {
        // Broadcast the event to all connected clients
        BroadcastEvent(
            ZeroMqBroadcastEvent.BackgroundServiceStateChanged,
            new
            {
                State = response.State,
                StateModifiedAt = response.StateModifiedAt,
                Timestamp = DateTimeOffset.UtcNow
            });
    }

    protected override void PreStart()
    {
        // The base call is made before the Tells to the state actor.
        base.PreStart();

        // Subscribe to background service state change notifications
        _backgroundServiceStateActor.Tell(new SubscribeToBackgroundServiceStateChanged(Self));

        // Query the current state
        _backgroundServiceStateActor.Tell(new GetBackgroundServiceState());
    }

    protected override void PostStop()
    {
        // The unsubscribe uses Self, matching the subscription made in PreStart.
        base.PostStop();

        // Unsubscribe from background service state change notifications
        _backgroundServiceStateActor.Tell(new UnsubscribeFromBackgroundServiceStateChanged(Self));
    }
}
