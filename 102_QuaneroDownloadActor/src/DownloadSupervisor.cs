using Akka.Actor;
using Akka.DependencyInjection;
using Quanero.Sharable.Common.Abstract;
using Quanero.Sharable.Common.DataModal.Configurations.Network;
using Quanero.Sharable.Common.Extension;
using Quanero.Sharable.Common.Helper;
using Quanero.Sharable.Common.Interface;

namespace Quanero.Download.Actor
{
    /// <summary>
    /// Supervises the download actor and builds it through the same dependency resolver, passing
    /// along the REST actor reference.
    /// </summary>
    public class DownloadSupervisor: QuaneroSupervisorReceiveActor
    {
        private readonly IActorRef             downloadActorRef;
        private readonly NetworkConfiguration? configuration;

        public static Props GetProps(ActorSystem actorSystem, IActorRef? restApiActor)
        {
            // The REST actor reference is handed to the resolver as an extra constructor argument.
            return DependencyResolver.For(actorSystem).Props<DownloadSupervisor>(restApiActor);
        }
    }
}
