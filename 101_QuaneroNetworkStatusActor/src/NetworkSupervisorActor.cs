/*
 * Turns network availability callbacks into actor messages. The constructor subscribes to the
 * INetworkStatus event before creating the worker child, so changes raised once the worker starts
 * watching already have a handler. Each callback wraps the flag in a "NetworkChangedEvent"
 * ForwardMessage and tells it to this actor itself. PostStop removes the subscription.
 */
using Akka.Actor;
using Akka.DependencyInjection;
using Quanero.NetworkStatus.Actor.Modal;
using Quanero.NetworkStatus.Interface;
using Quanero.Sharable.Common.Abstract;
using Quanero.Sharable.Common.Concrete;
using Quanero.Sharable.Common.Message;

namespace Quanero.NetworkStatus.Actor
{
    public class NetworkSupervisorActor : MessageRouterReceiveActor
    {
        public readonly IActorRef networkWorkerActor;
        public readonly IActorRef self;
        public readonly INetworkStatus networkStatus;

        /// <summary>
        /// Listens to the network status events and starts the worker, which turns watching on;
        /// subscribers get each change as a "NetworkChangedEvent" ForwardMessage.
        /// </summary>
        public NetworkSupervisorActor(INetworkStatus networkStatus)
        {
            this.networkStatus = networkStatus;
            // Self reads the actor context, which is unavailable on the thread raising the event,
            // so the handler uses this captured reference instead.
            self = Self;
            this.networkStatus.HandleNetworkChangeEvent += NetworkStatus_HandleNetworkChangeEvent;
            networkWorkerActor = Context.ActorOf(NetworkWorkerActor.GetProps(Context.System), nameof(NetworkWorkerActor));
        }

        protected override void PostStop()
        {
            // Unsubscribing keeps the status source from calling into a stopped actor.
            networkStatus.HandleNetworkChangeEvent -= NetworkStatus_HandleNetworkChangeEvent;
            base.PostStop();
        }

        private void NetworkStatus_HandleNetworkChangeEvent(object sender, bool isAvailable)
        {
            var message = new ForwardMessage<NetworkChanged>("NetworkChangedEvent", new NetworkChanged(isAvailable));
            self.Tell(message);
        }

        public static Props GetProps(ActorSystem actorSystem)
        {
            return DependencyResolver.For(actorSystem).Props<NetworkSupervisorActor>();
        }
    }
}
