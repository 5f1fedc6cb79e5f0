/*
 * A one-shot worker. On LaunchMS it asks the injected launcher to start MS with an empty argument
 * list. It logs any exception instead of rethrowing it, then stops itself.
 */
using Akka.Actor;
using Akka.DependencyInjection;
using Akka.Event;
using ObleZo.HLS.Actors.Messages.Launcher;
using ObleZo.Utilities.ApplicationLauncher;

namespace ObleZo.HLS.Actors.Launcher.HlsLauncher
{
    public class HlsLauncherWorker : ReceiveActor
    {

        public HlsLauncherWorker(IApplicationLauncher applicationLauncher)
        {
            this.applicationLauncher = applicationLauncher;
            Receive<LaunchMS>(HandleLaunchMS);
        }

        private void HandleLaunchMS(LaunchMS e)
        {
            try
            {
                logger.Info("Start launching MS");
                applicationLauncher.LaunchMS(new List<string>());
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Error while launching MS from launcher");
            }
            // This runs whether the launch worked or failed, so InitActor, which watches this
            // actor, counts it as finished in both cases.
            Context.Stop(Self);
        }

        public static Props GetProps(ActorSystem actorSystem)
        {
            return DependencyResolver.For(actorSystem).Props<HlsLauncherWorker>();
        }

        #region private
        private readonly ILoggingAdapter logger = Akka.Event.Logging.GetLogger(Context);
        private readonly IApplicationLauncher applicationLauncher;
        #endregion
    }
}
