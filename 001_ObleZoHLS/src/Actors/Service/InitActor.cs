/*
 * Boots the HLS service: the constructor builds its supervisor actors, and the Init handler runs
 * the startup sequence in a fixed order. Actors are created so that each exists before it is
 * handed to another's props, ending with MainController, which takes ten of them. On Init a
 * single-instance check runs first; if another instance is running, the application is stopped and
 * false is replied. Otherwise the database, Pubnub, client module and main controller are
 * initialized one after another, the gRPC server is started and true is replied.
 */
using Akka.Actor;
using Akka.DependencyInjection;
using Akka.Event;
using Akka.Util.Internal;
using Microsoft.Extensions.Hosting;
using ObleZo.Actor.Core;
using SingleInstanceManager = ObleZo.Actor.Core.SingleInstanceManager;
using ProcessWatcher = ObleZo.Actor.Core.ProcessWatcher;
using ObleZo.Actor.Core.Messages.SingleInstanceManager;
using ObleZo.Utilities.Enums;
using ObleZo.Actor.Core.Messages;
using ObleZo.HLS.Abstract;
using ObleZo.HLS.Actors.Messages;
using ObleZo.HLS.Actors.Messages.Service.Request;
using ObleZo.HLS.Actors.Messages.Service.Response;
using Quanero.Client;
using Quanero.Client.Messages.Request;
using Quanero.Client.Messages.Response;
using Quanero.Database.Actor;
using Quanero.Database.Actor.Message;
using Quanero.Grpc.Actor;
using Quanero.Grpc.Actor.Messages;
using Quanero.GraphQl.Actor;
using Quanero.IpcClient.Interface;
using quanero.IpcClientActor;
using Quanero.NetworkStatus.Actor;
using Quanero.Pubnub.Actor;
using Quanero.Pubnub.Actor.Message;
using Quanero.RestClient.Actor;
using Quanero.Sharable.ApplicationComponentProvider;
using Quanero.Sharable.Common.Abstract;
using Quanero.Sharable.Common.Enums;
using Quanero.Sharable.Common.Interface;
using Quanero.Sharable.WrapperInterfaces;
using Quanero.FontIOIpcClient.Actor;
using Quanero.Download.Actor;

namespace ObleZo.HLS.Actors.Service
{
    public class InitActor : QuaneroSupervisorInitActor
    {
        private readonly ILoggingAdapter logger = Logging.GetLogger(Context);

        /// <summary>
        /// OnStart talks to the single-instance manager, process watcher, database, Pubnub, client
        /// module, main controller and gRPC actors; the other references are only passed into other
        /// actors' props.
        /// </summary>
        private readonly IActorRef singleInstanceManager;
        private readonly IActorRef pubnubSupervisor;
        private readonly IActorRef grpcServerSupervisor;
        private readonly IActorRef restClientSupervisor;
        private readonly IActorRef ipcClientSupervisor;
        private readonly IActorRef databaseSupervisor;
        private readonly IActorRef mainController;
        private readonly IActorRef clientModuleActorRef;
        private readonly IActorRef graphQlSupervisorActor;
        private readonly IActorRef downloadActorRef;
        private readonly IActorRef fontIOSupervisorClientActor;
        private readonly IActorRef analyticsSupervisorActorRef;
        private readonly IActorRef networkStatusSupervisorActorRef;
        private readonly IActorRef processWatcherSupervisorActorRef;

        private readonly IHLSContextProvider hlsContextProvider;
        private readonly ISystemInfo systemInfo;
        private readonly IApplicationComponentProvider applicationComponentProvider;

        /// <summary>
        /// Bounds the single-instance Ask in OnStart; with no ResponseInstanceCheck within one
        /// minute, the awaited Ask throws and nothing after it in OnStart runs.
        /// </summary>
        private readonly TimeSpan WAIT_TIME_FOR_SINGLE_INSTANCE_CHECK = TimeSpan.FromMinutes(1);

        public InitActor(IHLSContextProvider hlsContextProvider, ISystemInfo systemInfo, IApplicationComponentProvider applicationComponentProvider, IHostApplicationLifetime applicationLifeTime, IIpcClientFactory ipcClientFactory, IActionActorWrapper actorActionWrapper)
            : base(applicationLifeTime)
        {
            this.applicationComponentProvider = applicationComponentProvider;

            this.hlsContextProvider = hlsContextProvider;
            this.systemInfo = systemInfo;

            // Only five actors are passed to WatchCriticalActor: this one and the Pubnub, gRPC,
            // database and main controller supervisors.
            var singleInstanceManagerProps = SingleInstanceManager.Supervisor.GetProps(Context.System);
            singleInstanceManager = actorActionWrapper.CreateActor(Context.System, singleInstanceManagerProps, "SingletonManagerActor");
            WatchCriticalActor(singleInstanceManager);

            var pubnubSupervisorProps = PubnubSupervisorActor.GetProps(Context.System);
            pubnubSupervisor = actorActionWrapper.CreateActor(Context.System, pubnubSupervisorProps, "PubnubSupervisorActor");
            WatchCriticalActor(pubnubSupervisor);

            var grpcSupervisorProps = GrpcSupervisorActor.GetProps(Context.System);
            grpcServerSupervisor = actorActionWrapper.CreateActor(Context.System, grpcSupervisorProps, "GrpcServerSupervisor");
            WatchCriticalActor(grpcServerSupervisor);

            var restClientSupervisorProps = RestClientSupervisorActor.GetProps(Context.System);
            // Created before DownloadSupervisor and MainController because both take this
            // reference in their props.
            restClientSupervisor = CreateActor(Context.System, restClientSupervisorProps, "RestClientSupervisor", true);

            // Context.System.ActorOf makes a top-level actor, not a child of InitActor; the tray
            // IPC client comes from the factory.
            var ipcClientSupervisorProps = IpcClientSupervisor.GetProps(Context.System, ipcClientFactory.CreateTrayClient());
            ipcClientSupervisor = Context.System.ActorOf(ipcClientSupervisorProps, "IPCClientSupervisor");

            var databaseSupervisorProps = DatabaseSupervisorActor.GetProps(Context.System);
            databaseSupervisor = actorActionWrapper.CreateActor(Context.System, databaseSupervisorProps, "DatabaseSupervisor");
            WatchCriticalActor(databaseSupervisor);

            // Needs the IPC, gRPC and database references, so those three must be created above.
            var clientModuleActorProps = ClientSuperviserActor.GetProps(Context.System, ipcClientSupervisor,
                 grpcServerSupervisor, databaseSupervisor);
            clientModuleActorRef = actorActionWrapper.CreateActor(Context.System, clientModuleActorProps, "ClientModule");

            var graphQlSupervisorProps = GraphQlSupervisorActor.GetProps(Context.System);
            graphQlSupervisorActor = Context.System.ActorOf(graphQlSupervisorProps, "GraphQlSupervisorActor");

            var downloadActorProps = DownloadSupervisor.GetProps(Context.System, restClientSupervisor);
            downloadActorRef = Context.System.ActorOf(downloadActorProps, "DownloadSupervisor");

            var fontIOSupervisorClientProps = FontIOSupervisorClientActor.GetProps(Context.System, grpcServerSupervisor, ipcClientFactory.CreateFontIoClient());
            fontIOSupervisorClientActor = Context.System.ActorOf(fontIOSupervisorClientProps, "FontIOSupervisorClientActor");

            var analyticsSupervisorProps = AnalyticsSupervisorActor.GetProps(Context.System);
            analyticsSupervisorActorRef = Context.System.ActorOf(analyticsSupervisorProps, "AnalyticsSupervisorActor");

            var processWatcherSupervisorProps = ProcessWatcher.Supervisor.GetProps(Context.System);
            processWatcherSupervisorActorRef = actorActionWrapper.CreateActor(Context.System, processWatcherSupervisorProps, "ProcessWatcherSupervisorActor");

            var networkSupervisorProps = NetworkSupervisorActor.GetProps(Context.System);
            networkStatusSupervisorActorRef = Context.System.ActorOf(networkSupervisorProps, "NetworkSupervisorActor");

            // Built last because its props take ten of the references created above.
            var mainControllerProps = MainController.GetProps(Context.System, clientModuleActorRef,
                databaseSupervisor, pubnubSupervisor, restClientSupervisor, graphQlSupervisorActor, downloadActorRef,
                fontIOSupervisorClientActor, grpcServerSupervisor, analyticsSupervisorActorRef, networkStatusSupervisorActorRef);
            mainController = actorActionWrapper.CreateActor(Context.System, mainControllerProps, "MainControllerActor");
            WatchCriticalActor(mainController);

            // Init is the only message handled; ReceiveAsync holds the mailbox until OnStart's
            // task ends, so Sender still names the Init sender after each await.
            ReceiveAsync<Init>(OnStart);
        }

        async Task OnStart(Init _)
        {
            var requestMessage = new RequestInstanceCheck(ObleZo.Utilities.Enums.InstanceScope.NONE, (byte)hlsContextProvider.Mode);
            var singleInstanceCheckResponse = await singleInstanceManager.Ask<ResponseInstanceCheck>(requestMessage, WAIT_TIME_FOR_SINGLE_INSTANCE_CHECK);

            // A second instance stops the host and answers false, skipping all initialization
            // below.
            if (singleInstanceCheckResponse.IsRunning)
            {
                logger.Warning("An Instance was already running");
                StopApplication();
                Sender.Tell(false);
                return;
            }
            // On Windows only, the watcher is told, without waiting for a reply, to keep the
            // monitor service at its component path running.
            if (systemInfo.Platform == PLATFORM.WIN)
            {
                var monitorServicePath = applicationComponentProvider.GetComponentInfo(ApplicationComponent.MonitorService).Path;
                processWatcherSupervisorActorRef.Tell(new EnsureProcessRunning(monitorServicePath));
            }

            // Each Ask is awaited before the next, so the database is ready before Pubnub, Pubnub
            // before the client module, and the client module, given the main controller
            // reference, before the main controller; these Asks pass no timeout.
            await databaseSupervisor.Ask<InitializedCrudDbResponseMessage>(new InitializeCrudDB());
            await pubnubSupervisor.Ask<InitializePubnubResponseMessage>(new InitializePubnubMessage());
            await clientModuleActorRef.Ask<InitializeClientModuleResponse>(new InitializeClientModule(mainController));
            await mainController.Ask<InitMainControllerResponse>(new InitMainController());

            // Reached only when all four Asks succeed; one that throws skips this Tell and the
            // true reply.
            grpcServerSupervisor.Tell(new StartServer());

            Sender.Tell(true);
        }

        /// <summary>
        /// Akka's dependency resolver fills the constructor arguments from the registered services.
        /// </summary>
        public static Props GetProps(ActorSystem system)
        {
            return DependencyResolver.For(system).Props<InitActor>();
        }
    }
}
