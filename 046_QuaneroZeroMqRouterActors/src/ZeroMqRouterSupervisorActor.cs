using Akka.Actor;
using Akka.DependencyInjection;
using Akka.Event;
using Quanero.ZeroMqRouter.Contracts.ActorMessages;
using Quanero.ZeroMqRouter.Contracts.Enums;
using Quanero.ZeroMqRouter.Contracts.Interfaces;
using Quanero.Shareable.Actors.Abstract;
using Quanero.Shareable.Contracts.PubSubMessages;
using ZeroMqRouterMessages = Quanero.ZeroMqRouter.Contracts.ActorMessages.ZeroMqRouterMessages;

namespace Quanero.ZeroMqRouter.Actors
{
    /// <summary>
    /// Supervisor actor that manages the ZeroMQ Router actor and handles its lifecycle
    /// </summary>
    public class ZeroMqRouterSupervisorActor : QuaneroSupervisorReceiveActor
    {
        private readonly IActorRef _pubSubActor;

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
