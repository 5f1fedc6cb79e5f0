/*
 * Boots the host application. The constructor creates the single-instance manager, the database
 * supervisor, the setup supervisor and the HLS launcher worker, and watches the last two. On Init
 * it asks whether the main application is already running in this mode and stops the host if it
 * is. Otherwise it waits for the database supervisor, then sends Start to setup and LaunchMS to
 * the launcher. Each watched worker that terminates raises a counter, and when every watched
 * worker has stopped the host application is stopped.
 */
using Akka.Actor;
using Akka.DependencyInjection;
using Akka.Event;
using Microsoft.Extensions.Hosting;
using ObleZo.Actor.Core.Messages.SingleInstanceManager;
using ObleZo.Actor.Core.SingleInstanceManager;
using SingleInstanceManager = ObleZo.Actor.Core.SingleInstanceManager;
using ObleZo.HLS.Abstract;
using ObleZo.HLS.Actors.DataBase;
using ObleZo.HLS.Actors.Launcher.HlsLauncher;
using ObleZo.HLS.Actors.Launcher.Setup;
using ObleZo.HLS.Actors.Messages;
using ObleZo.HLS.Actors.Messages.Launcher;
using ObleZo.Utilities.Enums;
using Quanero.Sharable.Common.Interface;
using Quanero.Sharable.WrapperInterfaces;

namespace ObleZo.HLS.Actors.Launcher
{
    public sealed class InitActor : ReceiveActor
    {
        public InitActor(IActionActorWrapper actionActorWrapper, IHostApplicationLifetime hostApplicationLifetime,
            ISystemInfo systemInfo, IHLSContextProvider hlsContextProvider)

        {
            this.hostApplicationLifetime = hostApplicationLifetime;
            this.systemInfo = systemInfo;
            this.hlsContextProvider = hlsContextProvider;
            this.actionActorWrapper = actionActorWrapper;

            var singletonManagerProps = SingleInstanceManager.Supervisor.GetProps(Context.System);
            // Unlike the other three actors, this one is created with Context.System rather than
            // Context.
            singleInstanceManager = actionActorWrapper.CreateActor(Context.System, singletonManagerProps, "SingletonManagerActor");

            var dbActorProps = DataBase.Supervisor.GetProps(Context.System);
            dbManagerActorRef = actionActorWrapper.CreateActor(Context, dbActorProps, "DbManagerActor");

            var setupManagerActorProps = Setup.Supervisor.GetProps(Context.System);
            setupManagerActorRef = actionActorWrapper.CreateActor(Context, setupManagerActorProps, "SetupManagerActor");

            // set up Hls
            var hlsLauncherActorProps = HlsLauncherWorker.GetProps(Context.System);
            hlsLauncherActorRef = actionActorWrapper.CreateActor(Context, hlsLauncherActorProps, "HlsLauncherActor");

            // Only these two are watched, so the database and single-instance actors stopping does
            // not count toward shutdown.
            workersActorList = new List<IActorRef> { setupManagerActorRef, hlsLauncherActorRef };
            WatchActors(workersActorList);

            // With ReceiveAsync, Akka handles no further messages until OnStart finishes,
            // including Terminated from the workers.
            ReceiveAsync<Messages.Init>(OnStart);
            Receive<Terminated>(HandleTerminated);
        }

        private async Task OnStart(Messages.Init _)
        {
            var requestMessage = new RequestInstanceCheck(InstanceScope.MainApplication, (byte)hlsContextProvider.Mode);
            var singleInstanceCheckResponse =
                await singleInstanceManager.Ask<ResponseInstanceCheck>(requestMessage, WAIT_TIME_FOR_SINGLE_INSTANCE_CHECK);
            if (singleInstanceCheckResponse.IsRunning)
            {
                logger.Warning("An Instance was already running");
                StopApplication();
                return;
            }

            // Awaiting the reply makes sure the database supervisor has handled Init before setup
            // and launch begin.
            await dbManagerActorRef.Ask(new Messages.Init());

            setupManagerActorRef.Tell(new Actor.Core.Messages.Start());
            hlsLauncherActorRef.Tell(new LaunchMS());
        }

        private void HandleTerminated(Terminated e)
        {
            stoppedActorCount++;
            // Example: the list holds two workers. The first Terminated makes the count 1, and the
            // second makes it 2, which equals Count, so the host stops.
            if (stoppedActorCount == workersActorList.Count)
            {
                StopApplication();
            }
        }

        private void StopApplication()
        {
            hostApplicationLifetime.StopApplication();
        }

        private void WatchActors(IList<IActorRef> actorList)
        {
            foreach (var actor in actorList)
            {
                Context.Watch(actor);
            }
        }

        private void UnWatchActors(IList<IActorRef> actorList)
        {
            foreach (var actor in actorList)
            {
                Context.Unwatch(actor);
            }
        }

        protected override void PreRestart(Exception reason, object message)
        {
            logger.Error(reason, "Actor is restarting");
            base.PreRestart(reason, message);
        }

        protected override void PostStop()
        {
            // Stops death-watch notifications for the workers once this actor has stopped.
            UnWatchActors(workersActorList);
            base.PostStop();
        }

        public static Props GetProps(ActorSystem system)
        {
            return DependencyResolver.For(system).Props<InitActor>();
        }

        #region private fields

        private readonly ILoggingAdapter logger = Akka.Event.Logging.GetLogger(Context);
        private readonly IHostApplicationLifetime hostApplicationLifetime;
        private readonly ISystemInfo systemInfo;

        private readonly IHLSContextProvider hlsContextProvider;
        /// <summary>
        /// The constructor replaces this initial empty list with the two watched workers.
        /// </summary>
        private readonly IList<IActorRef> workersActorList = new List<IActorRef>();

        private readonly IActionActorWrapper actionActorWrapper;
        private readonly IActorRef dbManagerActorRef;
        private readonly IActorRef setupManagerActorRef;
        private readonly IActorRef hlsLauncherActorRef;
        private readonly IActorRef singleInstanceManager;

        private int stoppedActorCount = 0;

        /// <summary>
        /// Read-only limit for the single-instance Ask in OnStart.
        /// </summary>
        private readonly TimeSpan WAIT_TIME_FOR_SINGLE_INSTANCE_CHECK = TimeSpan.FromMinutes(1);

        #endregion
    }
}
