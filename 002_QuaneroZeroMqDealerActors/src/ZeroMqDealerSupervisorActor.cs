using Akka.Actor;
using Akka.DependencyInjection;
using Akka.Event;

using Quanero.Shareable.Actors;
using Quanero.Shareable.Contracts.Interfaces;

using static Quanero.ZeroMqDealer.Contracts.ActorMessages.ZeroMqMessages;

namespace Quanero.ZeroMqDealer.Actors;

/// <summary>
/// Supervisor actor that creates and monitors ZeroMqDealerActor.
/// Manages one actor:
/// - ZeroMqDealerActor (client for receiving events from the ZeroMQ Router)
/// </summary>
/// <remarks>
/// <para>
/// Centralized supervision provides better fault tolerance and failure recovery.
/// Manages the ZeroMqDealerActor and publishes events to local subscribers.
/// </para>
/// </remarks>
public class ZeroMqDealerSupervisorActor : PubSubActor
{
    /// <summary>
    /// The well-known ActorName of the ZeroMqDealerSupervisorActor.
    /// </summary>
    public const string ActorName = "ZeroMqDealerSupervisor";
    /// <summary>
    /// This is the only reference to the child; events the child forwards come back here because
    /// this actor is its parent.
    /// </summary>
    private readonly IActorRef _zeroMqDealerActor;

    /// <summary>
    /// Dependency injection factory method to create <see cref="ZeroMqDealerSupervisorActor"/> instances.
    /// </summary>
    /// <param name="actorSystem">The actor system used to resolve dependencies for the actor.</param>
    /// <returns>
    /// A <see cref="Props"/> instance configured to create <see cref="ZeroMqDealerSupervisorActor"/> with its required dependencies.
    /// </returns>
    public static Props GetProps(ActorSystem actorSystem)
        => DependencyResolver
            .For(actorSystem)
                .Props<ZeroMqDealerSupervisorActor>();

    /// <summary>
    /// Initializes the actor and begins supervising the child actor.
    /// </summary>
    /// <param name="actionActorWrapper">Wrapper for logging and diagnostics.</param>
    public ZeroMqDealerSupervisorActor(IActionActorWrapper actionActorWrapper)
        : base(actionActorWrapper)
    {
        var zeroMqClientProps = actionActorWrapper.CreateProps<ZeroMqDealerActor>(Context.System);
        // The child is created in the constructor so it exists before any Start or Stop request
        // arrives. A restart of this actor creates a new child.
        _zeroMqDealerActor = CreateActor(Context, zeroMqClientProps, nameof(ZeroMqDealerActor));

        HandleSubscribeMessages();

        Receive<StartClient>(msg =>
        {
            // Forward keeps the original sender, so ClientStarted or ClientFailed goes straight
            // back to the requester instead of to this supervisor.
            _zeroMqDealerActor.Forward(msg);
        });

        Receive<StopClient>(msg =>
        {
            _zeroMqDealerActor.Forward(msg);
        });

        Logger.Info("ZeroMqDealerSupervisorActor initialized with worker at {0}", _zeroMqDealerActor.Path);
    }

    /// <summary>
    /// Called before the actor starts processing messages. Logs actor startup.
    /// </summary>
    protected override void PreStart()
    {
        Logger
            .Info("ZeroMqDealerSupervisorActor started");

        base.PreStart();
    }

    /// <summary>
    /// Called after the actor stops processing messages. Logs actor shutdown.
    /// </summary>
    protected override void PostStop()
    {
        Logger
            .Info("ZeroMqDealerSupervisorActor stopped");

        base.PostStop();
    }

}
