/*
 * Base for actors that run one request at a time against HelperService over ZeroMQ, using Akka
 * behavior switching. The idle behavior runs the subclass's request handlers. A successful
 * SendEventToHelperService switches to busy, where only the response event, a process status
 * change and a dealer connection change are handled, and every other message is stashed. Any of
 * these three can end the request: the subclass sends a reply, then BecomeIdle clears state and
 * replays the stash. PreStart subscribes to the response events, NACKs, process status and dealer
 * status, and PostStop removes each of these subscriptions.
 */
using Akka.Actor;
using Akka.Dispatch;
using Akka.Event;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Messages;
using Quanero.Shareable.Contracts.Messages.ExternalProcess;
using Quanero.Shareable.Actors.Factories;
using Quanero.Shareable.Contracts.Interfaces;
using static Quanero.ZeroMqDealer.Contracts.ActorMessages.ZeroMqMessages;
using Quanero.ZeroMqDealer.Contracts.Interfaces;
using Quanero.ZeroMqRouter.Contracts.ActorMessages;
using Quanero.ZeroMqRouter.Contracts.Enums;
using Quanero.ZeroMqRouter.Internal.Wrappers;

namespace Quanero.HelperServiceBridge;

/// <summary>
/// Base actor for one-at-a-time operations against HelperService.
/// Manages the Idle/Busy state machine, ZMQ subscriptions, and common error handling.
/// </summary>
public abstract class HelperServiceBridgeBaseActor : ReceiveActor, IWithUnboundedStash
{
    /// <summary>
    /// Used as the send target, as the NACK target that fails a request, and as the dealer id whose
    /// disconnect fails a request.
    /// </summary>
    protected const string HelperServiceTarget = "MT_BG_HELPER_SERVICE";
    /// <summary>
    /// Compared with ProcessStatusChanged.ServiceId; this is a different value from the ZeroMQ
    /// target name.
    /// </summary>
    private const string HelperServiceId = "HelperService";
    private const string MessageNack = "MESSAGE_NACK";

    protected ILoggingAdapter Logger { get; } = Context.GetLogger();
    /// <summary>
    /// Caller of the request in flight. It is Nobody between requests, so Akka discards any reply
    /// told to it then.
    /// </summary>
    protected IActorRef SavedSender { get; set; } = ActorRefs.Nobody;
    
    private readonly IActorMessageFactory _messageFactory;
    private readonly IZeroMqClient _zeroMqClient;
    private readonly IActorRef _zeroMqDealerSupervisor;
    private readonly IActorRef _externalProcessManagerActor;
    private readonly IActorRef _zeroMqRouterSupervisor;
    
    protected IJsonParser JsonParser { get; }
    /// <summary>
    /// Assigned by Akka because the class implements IWithUnboundedStash; the null-conditional uses
    /// below allow for it not being set yet.
    /// </summary>
    public IStash Stash { get; set; } = null!;

    protected virtual string RequestFailureMessage => "Failed to send request to font engine";

    protected virtual string ProcessCrashMessage => "FontEngine crashed while processing request";

    protected virtual string DealerDisconnectedMessage => "HelperService dealer disconnected while processing request";

    protected HelperServiceBridgeBaseActor(
        IZeroMqClient zeroMqClient,
        IJsonParser jsonParser,
        IActorMessageFactory messageFactory, 
        IActorDependencyResolver actorDependencyResolver)
    {
        _zeroMqClient = zeroMqClient;
        _messageFactory = messageFactory;
        
        JsonParser = jsonParser;

        _zeroMqDealerSupervisor = actorDependencyResolver.GetRequiredServiceActor(ActorRegistry.ZeroMqDealerSupervisorActor);
        _externalProcessManagerActor = actorDependencyResolver.GetRequiredServiceActor(ActorRegistry.ExternalProcessManagerActor);
        _zeroMqRouterSupervisor = actorDependencyResolver.GetRequiredServiceActor(ActorRegistry.ZeroMqRouterSupervisorActor);
        
        BecomeIdle();
    }
    
    /// <summary>
    /// Register operation-specific message handlers when idle.
    /// Called after base state is reset.
    /// </summary>
    protected abstract void RegisterIdleHandlers();

    /// <summary>
    /// Handle the raw JSON response data from HelperService.
    /// Subclass determines payload type and action.
    /// </summary>
    protected abstract void HandleResponseData(string messageData);

    /// <summary>
    /// Send a subclass-specific failure response to the original caller.
    /// </summary>
    protected abstract void SendOperationFailureResponse(string errorMessage);

    /// <summary>
    /// Return the events to subscribe to from HelperService.
    /// </summary>
    protected abstract IEnumerable<string> GetResponseEventNames();

    /// <summary>
    /// Overrides must call base so that SavedSender is cleared along with their own fields.
    /// </summary>
    protected virtual void ResetState()
    {
        SavedSender = ActorRefs.Nobody;
    }
    
    /// <summary>
    /// Transition to idle state. Resets all per-request state and unstashes pending messages.
    /// </summary>
    protected void BecomeIdle()
    {
        ResetState();

        // Unstashed messages go back to the front of the mailbox and are handled after this call
        // under the idle behavior set below, so a queued request starts next.
        Stash?.UnstashAll();

        Become(() =>
        {
            RegisterIdleHandlers();
            // Anything the idle behavior does not handle is logged and dropped, including a late
            // response or NACK that arrives after a request has already failed.
            ReceiveAny(Ignore);
        });
    }

    private void BecomeBusy()
    {
        Become(() =>
        {
            Receive<ProcessStatusChanged>(HandleProcessStatusChanged);
            Receive<DealerConnectionChanged>(HandleDealerConnectionChanged);
            Receive<ForwardMessage<ZeroMqMessageReceived>>(HandleHelperServiceResponse);

            // New requests that arrive while busy wait here, which keeps each actor to one
            // outstanding HelperService request.
            ReceiveAny(msg =>
            {
                Logger.Debug("Busy - stashing message: {0}", msg.GetType().Name);
                Stash?.Stash();
            });
        });
    }

    /// <summary>
    /// Send an event to HelperService over ZeroMQ.
    /// Returns false if the send failed; caller should send a failure response.
    /// </summary>
    protected bool SendEventToHelperService(string eventName, string payload, string requestId)
    {
        var sent = _zeroMqClient.SendEvent(HelperServiceTarget, eventName, payload, requestId);

        // Only a successful send switches to busy. On false the actor stays idle and the caller
        // must reply itself.
        if (sent)
            BecomeBusy();

        return sent;
    }

    private void Ignore(object msg)
    {
        Logger.Debug("Ignoring message of type {Type}", msg.GetType());
    }

    private void HandleHelperServiceResponse(ForwardMessage<ZeroMqMessageReceived> forwardMessage)
    {
        var messageData = forwardMessage.Message.Data ?? string.Empty;
        Logger.Info("Received ZeroMqMessage of type: {MessageType}", forwardMessage.MessageType);

        // A NACK ends the request only when it names HelperService as its target. NACKs for other
        // targets, or ones that fail to parse, are logged and the actor keeps waiting.
        if (string.Equals(MessageNack, forwardMessage.MessageType, StringComparison.OrdinalIgnoreCase))
        {
            var nackMessage = JsonParser.Deserialize<NackMessage>(messageData);
            if (string.Equals(nackMessage?.Target, HelperServiceTarget, StringComparison.OrdinalIgnoreCase))
            {
                Logger.Warning("Received Message Nack from HelperService");
                SendOperationFailureResponse(RequestFailureMessage);
                BecomeIdle();
            }
            else
            {
                Logger.Info("Ignoring Message Nack from {SenderId} for Target {Target}",
                    forwardMessage.Message.SenderId, nackMessage?.Target);
            }
            return;
        }

        // The subclass handles every other message and must reply and call BecomeIdle; otherwise
        // the actor stays busy.
        HandleResponseData(messageData);
    }

    private void HandleProcessStatusChanged(ProcessStatusChanged msg)
    {
        // Only an Exited or Crashed status for HelperService fails the request; other services and
        // other statuses leave it running.
        if (!string.Equals(msg.ServiceId, HelperServiceId, StringComparison.OrdinalIgnoreCase) ||
            msg.NewStatus is not (ProcessStatus.Exited or ProcessStatus.Crashed))
        {
            return;
        }

        Logger.Error("FontEngine crashed - sending failure response for current request");
        SendOperationFailureResponse(ProcessCrashMessage);
        BecomeIdle();
    }

    private void HandleDealerConnectionChanged(DealerConnectionChanged msg)
    {
        // Only a disconnect of the HelperService dealer fails the request; connects and other
        // dealers are ignored.
        if (msg.Status != DealerStatus.Disconnected ||
            !string.Equals(msg.DealerId, HelperServiceTarget, StringComparison.OrdinalIgnoreCase))
        {
            return;
        }

        SendOperationFailureResponse(DealerDisconnectedMessage);
        BecomeIdle();
    }

    protected override void PreStart()
    {
        // PostStop enumerates GetResponseEventNames again, so it must yield the same names both
        // times for each subscription to be removed.
        foreach (var eventName in GetResponseEventNames())
        {
            _zeroMqDealerSupervisor.Tell(_messageFactory.CreateSubscribeMessage(eventName, Self));
        }

        _zeroMqDealerSupervisor.Tell(_messageFactory.CreateSubscribeMessage(MessageNack, Self));
        _externalProcessManagerActor.Tell(new SubscribeToProcessStatusChangedEvent(Self));
        _zeroMqRouterSupervisor.Tell(new SubscribeToDealerConnectStatusChange(Self));
        base.PreStart();
    }

    protected override void PostStop()
    {
        foreach (var eventName in GetResponseEventNames())
        {
            _zeroMqDealerSupervisor.Tell(_messageFactory.CreateUnsubscribeMessage(eventName, Self));
        }

        _zeroMqDealerSupervisor.Tell(_messageFactory.CreateUnsubscribeMessage(MessageNack, Self));
        _externalProcessManagerActor.Tell(new UnsubscribeFromProcessStatusChangedEvent(Self));
        _zeroMqRouterSupervisor.Tell(new UnsubscribeFromDealerConnectStatusChange(Self));

        base.PostStop();
    }
}
