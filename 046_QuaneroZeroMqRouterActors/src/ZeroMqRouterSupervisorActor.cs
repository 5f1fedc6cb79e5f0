using Akka.Actor;
using Akka.DependencyInjection;
using Akka.Event;
using Quanero.ZeroMqRouter.Contracts.ActorMessages;
using Quanero.ZeroMqRouter.Contracts.Enums;
using Quanero.ZeroMqRouter.Contracts.Interfaces;
using Quanero.Shareable.Actors;
using Quanero.Shareable.Actors.Abstract;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Contracts.Messages;
using ZeroMqRouterMessages = Quanero.ZeroMqRouter.Contracts.ActorMessages.ZeroMqRouterMessages;

namespace Quanero.ZeroMqRouter.Actors
{
    /// <summary>
    /// Supervisor actor that manages the ZeroMQ Router actor and handles its lifecycle
    /// </summary>
    public class ZeroMqRouterSupervisorActor : QuaneroSupervisorReceiveActor
    {
        private readonly IActorRef _pubSubActor;
        private readonly IActorRef _zeroMqRouterActor;

        /// <summary>
        /// Creates the pub-sub child for dealer status and routing error subscribers, and the
        /// router actor that owns the ZeroMQ router.
        /// </summary>
        public ZeroMqRouterSupervisorActor(IActionActorWrapper actionActorWrapper)
            : base(actionActorWrapper)
        {
            _pubSubActor = CreateActor(Context, actionActorWrapper.CreateProps<PubSubActor>(Context.System), nameof(PubSubActor));
            _zeroMqRouterActor = CreateActor(Context, actionActorWrapper.CreateProps<ZeroMqRouterActor>(Context.System), nameof(ZeroMqRouterActor));

            // Forward keeps the original sender, so RouterStarted, RouterFailed or RouterStatus goes
            // straight back to the requester.
            Receive<ZeroMqRouterMessages.StartRouter>(msg => _zeroMqRouterActor.Forward(msg));
            Receive<ZeroMqRouterMessages.StopRouter>(msg => _zeroMqRouterActor.Forward(msg));
            Receive<ZeroMqRouterMessages.GetRouterStatus>(msg => _zeroMqRouterActor.Forward(msg));

            Receive<DealerConnectionChanged>(OnDealerConnectionChanged);
            Receive<RoutingErrorOccurred>(OnRoutingErrorOccurred);
            Receive<SubscribeMessage>(msg => _pubSubActor.Forward(msg));
            Receive<UnSubscribeMessage>(msg => _pubSubActor.Forward(msg));
        }

        /// <summary>
        /// Handles dealer connection changes
        /// </summary>
        private void OnDealerConnectionChanged(DealerConnectionChanged msg)
        {
            // The message is passed on unchanged, so subscribers see the same
            // DealerConnectionChanged the router actor sent.
            Logger.Debug("Dealer connection changed: {0} -> {1}",
                msg.DealerId, msg.Status);
            // Publish the connection change
            _pubSubActor.Tell(msg);
        }

        /// <summary>
        /// Handles routing errors from the actor
        /// </summary>
        private void OnRoutingErrorOccurred(RoutingErrorOccurred msg)
        {
            // Routing errors are logged only at Debug level. The pub-sub actor carries them to the
            // rest of the system.
            Logger.Debug("Routing error occurred: {0} (Code: {1})",
                msg.Message, msg.ErrorCode);
            // Publish the error
            _pubSubActor.Tell(msg);
        }

        /// <summary>
        /// Creates Props for dependency injection
        /// </summary>
        public static Props GetProps(ActorSystem actorSystem)
        {
            // The actor system must have a dependency resolver configured, and the constructor
            // dependencies come from its service provider.
            return DependencyResolver.For(actorSystem).Props<ZeroMqRouterSupervisorActor>();
        }
    }
}
