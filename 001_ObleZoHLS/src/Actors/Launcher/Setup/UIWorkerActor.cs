/*
 * On Start, compares the component names known to the component provider with the app names in the
 * installed versions report from the version database actor. If any known name is missing, it
 * stores a report of every component's name and version, then launches the main application with
 * "--setup". It always tells its parent SetupCompletion afterwards, even after an exception.
 */
using Akka.Actor;
using Akka.DependencyInjection;
using Akka.Event;
using ObleZo.Actor.Core.Messages;
using ObleZo.HLS.Abstract;
using ObleZo.HLS.Actors.Messages.Launcher;
using ObleZo.Utilities.ApplicationLauncher;
using Quanero.Sharable.ApplicationComponentProvider;

namespace ObleZo.HLS.Actors.Launcher.Setup
{
    public class UIWorkerActor : ReceiveActor
    {
        public UIWorkerActor(IActorPathHelper actorPathHelper, IApplicationComponentProvider applicationComponentProvider,
            IApplicationLauncher applicationLauncher)
        {
            this.applicationComponentProvider = applicationComponentProvider;
            this.applicationLauncher = applicationLauncher;

            // The selection is looked up by path each time a message is sent, so the target does
            // not need to exist yet when this actor is built.
            versionDbActor = Context.System.ActorSelection(actorPathHelper.VersionsDBActor);
            ReceiveAsync<Start>(HandleStartMsg);
        }

        private async Task HandleStartMsg(Start arg)
        {
            try
            {
                logger.Info("Started checking for if setup is required");
                IList<ApplicationComponent> availableAppComponents = applicationComponentProvider.Components;

                var installedVersionsReport = await versionDbActor.Ask<InstalledVersionsReport>(new ReadInstalledVersionsReport());

                var reports = installedVersionsReport.Reports;
                var installedAppComponents = reports.Select((report) => report.AppName).ToArray();

                // Example: components A, B and C against installed A and B gives [C], so setup is
                // required. Except works on sets and compares names case-sensitively.
                var appComponentsNotPresent = availableAppComponents.Select((component) => applicationComponentProvider.GetComponentInfo(component).Name).Except(installedAppComponents).ToArray();
                bool isSetupRequired = appComponentsNotPresent.Any();
                logger.Info($"IsSetupRequired: {isSetupRequired}");
                if (isSetupRequired)
                {
                    // Every component is saved, not only the missing ones.
                    var reportToBeSaved = applicationComponentProvider.GetComponentsInfo()
                        .Select((componentInfo) => new ObleZo.Utilities.Model.InstalledReport(componentInfo.Name, componentInfo.Version)).ToArray();
                    // Awaited, so the UI is launched only after the insert is acknowledged; a
                    // failure here goes to the catch and skips the launch.
                    await versionDbActor.Ask(new InsertInstalledVersionsReport(reportToBeSaved));
                }

                LaunchMainApplication(isSetupRequired);
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Error occurred while either checking for if setup is required or launching the app");
            }
            Context.Parent.Tell(new SetupCompletion());
        }

        private void LaunchMainApplication(bool isSetupRequired)
        {
            if (isSetupRequired)
            {
                IList<string> args = new List<string> { "--setup" };
                applicationLauncher.LaunchMainApplication(args);

                logger.Info("UI is successfully launched");
            }
        }

        public static Props GetProps(ActorSystem actorSystem)
        {
            return DependencyResolver.For(actorSystem).Props<UIWorkerActor>();
        }

        #region private
        private readonly ILoggingAdapter logger = Akka.Event.Logging.GetLogger(Context);
        private readonly IApplicationComponentProvider applicationComponentProvider;
        private readonly IApplicationLauncher applicationLauncher;
        private readonly ActorSelection versionDbActor;

        #endregion
    }
}
