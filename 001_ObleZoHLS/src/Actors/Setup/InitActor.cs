using Akka.Actor;
using Akka.DependencyInjection;
using Akka.Event;
using Microsoft.Extensions.Hosting;
using ObleZo.HLS.Abstract;
using ObleZo.HLS.Actors.Messages.Launcher;
using Quanero.Database.Interface;
using Quanero.Sharable.Common.Interface;
using Quanero.Sharable.SettingsManager;

namespace ObleZo.HLS.Actors.Setup
{
    /// <summary>
    /// Entry actor of setup mode (--setup, which the launcher starts while the recorded app version
    /// differs from the build's): creates the workspace, the ObleZo folder the uninstaller deletes,
    /// points the Workspace setting (which the uninstaller clears) at it, records the build's
    /// version so the next launcher run does not start setup again, and stops the host.
    /// </summary>
    public sealed class InitActor : ReceiveActor
    {
        private readonly ILoggingAdapter logger = Context.GetLogger();
        private readonly IHostApplicationLifetime applicationLifetime;
        private readonly IHLSPathHelper hlsPathHelper;
        private readonly IUserSettingsManager userSettingsManager;
        private readonly ISetupInstallationRepository setupInstallationRepository;
        private readonly IBuildInfo buildInfo;

        public InitActor(IHostApplicationLifetime applicationLifetime, IHLSPathHelper hlsPathHelper, IUserSettingsManager userSettingsManager,
            ISetupInstallationRepository setupInstallationRepository, IBuildInfo buildInfo)
        {
            this.applicationLifetime = applicationLifetime;
            this.hlsPathHelper = hlsPathHelper;
            this.userSettingsManager = userSettingsManager;
            this.setupInstallationRepository = setupInstallationRepository;
            this.buildInfo = buildInfo;

            Receive<Messages.Init>(_ => Self.Tell(new CreateWorkSpace()));
            Receive<CreateWorkSpace>(HandleCreateWorkSpace);
        }

        private void HandleCreateWorkSpace(CreateWorkSpace _)
        {
            try
            {
                var workspace = hlsPathHelper.ApplicationDataPath;
                Directory.CreateDirectory(workspace);
                userSettingsManager.Set(new Dictionary<string, string> { { "Workspace", workspace } });
                logger.Info($"Created Workspace Directory {workspace}");

                setupInstallationRepository.SetAppVersion(buildInfo.Version);
                logger.Info($"Setup finished for app version {buildInfo.Version}");
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Error occurred while setting up the workspace");
            }
            applicationLifetime.StopApplication();
        }

        public static Props GetProps(ActorSystem system) => DependencyResolver.For(system).Props<InitActor>();
    }
}
