/*
 * Ties network watching to this child actor's lifetime: construction starts watching and PostStop
 * stops it, so stopping the supervisor, which stops its children, also ends watching.
 */
using Akka.Actor;
using Akka.DependencyInjection;
using Quanero.NetworkStatus.Interface;
using Quanero.Sharable.Common.Message;

namespace Quanero.NetworkStatus.Actor
{
    public class NetworkWorkerActor : ReceiveActor
    {
        public readonly INetworkStatus networkStatus;

        public NetworkWorkerActor(INetworkStatus networkStatus)
        {
            this.networkStatus = networkStatus;
            this.networkStatus.StartWatchingForNetworkAvailability();
        }

        protected override void PostStop()
        {
            networkStatus.StopWatchingForNetworkAvailability();
            base.PostStop();
        }

        public static Props GetProps(ActorSystem actorSystem)
        {
            // The Props resolve the INetworkStatus constructor argument through the actor system's
            // dependency injection setup.
            return DependencyResolver.For(actorSystem).Props<NetworkWorkerActor>();
        }
    }
}
