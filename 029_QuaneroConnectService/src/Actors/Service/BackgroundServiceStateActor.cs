/*
 * Reports the background service's state and relays changes of it to subscribers. A
 * GetBackgroundServiceState request is answered at once with the context provider's current state
 * as a string and its modification time. Subscribe and unsubscribe messages are forwarded to a
 * child PubSubActor. Once the actor has started, each ApplicationStateChanged event from the
 * provider becomes a BackgroundServiceStateChanged message sent to that child. The event hookup
 * lives only between PreStart and PostStop.
 */
namespace Quanero.ConnectService.Actors.Service;

using Akka.Actor;
using Quanero.ConnectService.Abstract;
using Quanero.ConnectService.Enums;
using Quanero.Shareable.Actors;
using Quanero.Shareable.Actors.Abstract;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Contracts.Messages;
using Quanero.ZeroMqRequestHandlers.Contracts.ActorMessages;

/// <summary>
/// Actor to manage the background service state
/// </summary>
public class BackgroundServiceStateActor : QuaneroSupervisorReceiveActor
{
    private readonly IConnectBSContextProvider _contextProvider;
    private readonly IActorRef _pubSubActor;

    public BackgroundServiceStateActor(IActionActorWrapper actionActorWrapper, IConnectBSContextProvider contextProvider)
        : base(actionActorWrapper)
    {
        _contextProvider = contextProvider;
        // The child is created in the constructor, so it exists before any subscribe message can
        // arrive.
        _pubSubActor = CreateActor(Context, actionActorWrapper.CreateProps<PubSubActor>(Context.System), nameof(PubSubActor));

        Receive<GetBackgroundServiceState>(HandleGetBackgroundServiceState);
        // Forward keeps the original sender, so the child records the real subscriber and not this
        // actor.
        Receive<SubscribeMessage>(message => _pubSubActor.Forward(message));
        Receive<UnSubscribeMessage>(message => _pubSubActor.Forward(message));
    }

    private void HandleGetBackgroundServiceState(GetBackgroundServiceState msg)
    {
        var response = new GetBackgroundServiceStateResponse(_contextProvider.State.ToString(),
            _contextProvider.StateModifiedAt);
        Sender.Tell(response);
    }
    
    protected override void PreStart()
    {
        base.PreStart();
        _contextProvider.ApplicationStateChanged += OnApplicationStateChanged;
    }

    protected override void PostStop()
    {
        // Detaching here stops the provider from invoking a handler on an actor that has stopped.
        _contextProvider.ApplicationStateChanged -= OnApplicationStateChanged;
        base.PostStop();
    }

    /// <summary>
    /// This runs on whatever thread raises the event, outside this actor's mailbox, so it only
    /// reads the provider and tells the child.
    /// </summary>
    private void OnApplicationStateChanged(object? sender, ApplicationState newState)
    {
        var response = new BackgroundServiceStateChanged(newState.ToString(), _contextProvider.StateModifiedAt);
        _pubSubActor.Tell(response);
    }
}
