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

        /// <summary>
        /// Runs up to the configured number of connections of download workers side by side and
        /// hands every request on to them with the original sender.
        /// </summary>
        public DownloadSupervisor(IAppConfigManager appConfigManager, IActorRef? restApiActor)
        {
            configuration = appConfigManager.GetNetworkConfigurationOptions();
            var workerProps = DownloadActor.GetProps(Context.System, restApiActor)
                .WithRouter(new Akka.Routing.RoundRobinPool(Math.Max(1, configuration?.MaxConnections ?? 1)));
            downloadActorRef = CreateActor(workerProps, nameof(DownloadActor));
            ReceiveAny(message => downloadActorRef.Forward(message));
        }

        public static Props GetProps(ActorSystem actorSystem, IActorRef? restApiActor)
        {
            // The REST actor reference is handed to the resolver as an extra constructor argument.
            return DependencyResolver.For(actorSystem).Props<DownloadSupervisor>(restApiActor);
        }
    }
}
