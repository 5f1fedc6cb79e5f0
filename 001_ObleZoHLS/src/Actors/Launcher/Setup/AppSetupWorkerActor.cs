/*
 * Compares the app version stored by the setup installation repository with the running build
 * version. When they differ, it launches HLS with "--setup" and a setup mode argument. Whatever
 * the outcome, it reports SetupCompletion to its parent, Setup.Supervisor, which counts
 * completions before stopping.
 */
using Akka.Actor;
using Akka.DependencyInjection;
using Akka.Event;
using ObleZo.Actor.Core.Messages;
using ObleZo.HLS.Actors.Messages.Launcher;
using ObleZo.HLS.Enums;
using ObleZo.Utilities.ApplicationLauncher;
using Quanero.Database.Interface;
using Quanero.Sharable.Common.Abstract;
using Quanero.Sharable.Common.Interface;

namespace ObleZo.HLS.Actors.Launcher.Setup
{
    public class AppSetupWorkerActor : QuaneroSupervisorReceiveActor
    {
        public AppSetupWorkerActor(IApplicationLauncher applicationLauncher, ISetupInstallationRepository setupInstallationRepository,
            IBuildInfo buildInfo)
        {

            this.applicationLauncher = applicationLauncher;
            this.setupInstallationRepository = setupInstallationRepository;
            this.buildInfo = buildInfo;

            Receive<Start>(HandleStartMsg);
        }

        private void HandleStartMsg(Start e)
        {
            try
            {
                string appVersionInDb = setupInstallationRepository.GetAppVersion();
                // The comparison is plain string inequality, so a null or empty stored version
                // counts as different from any non-empty build version.
                var isSetupRequired = appVersionInDb != buildInfo.Version;
                if (isSetupRequired)
                {
                    logger.Info("Setup is required");
                    LaunchHls(appVersionInDb);
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Error occurred while either checking for if setup is required or launching the hls on setup mode");
            }
            // This is sent after the try/catch, so the parent gets one completion per Start even
            // when the check or the launch threw.
            Context.Parent.Tell(new SetupCompletion());
        }

        private void LaunchHls(string appVersionInDb)
        {
            string setupModeType = getSetupModeType(appVersionInDb);
            // Example: a stored version of "" gives the arguments "--setup" and
            // "--setupModeType=FIRST_TIME_SETUP".
            IList<string> args = new List<string>(2) { "--setup", $"--setupModeType={setupModeType}" };

            applicationLauncher.LaunchHls(args);
            logger.Info("HLS is successfully launched on Setup mode");
        }

        private string getSetupModeType(string appVersionInDb)
        {
            // Null or empty means nothing is recorded yet, so it is a first-time setup; any other
            // stored value means an update. ToString gives the enum member's name.
            return string.IsNullOrEmpty(appVersionInDb) ? SetupMode.FIRST_TIME_SETUP.ToString() : SetupMode.UPDATE_SETUP.ToString();
        }

        public static Props GetProps(ActorSystem actorSystem)
        {
            return DependencyResolver.For(actorSystem).Props<AppSetupWorkerActor>();
        }

        #region private 
        private readonly ILoggingAdapter logger = Akka.Event.Logging.GetLogger(Context);
        private readonly IApplicationLauncher applicationLauncher;
        private readonly ISetupInstallationRepository setupInstallationRepository;
        private readonly IBuildInfo buildInfo;
        #endregion
    }


}
