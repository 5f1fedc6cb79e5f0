using System;
using System.IO.Abstractions;
using System.Threading.Tasks;
using Akka.Actor;
using Akka.Event;
using ObleZo.HLS.Actors.Messages.Uninstaller;
using ObleZo.HLS.Constants;
using Quanero.Plugin.Core.Interface;
using Quanero.Sharable.ApplicationComponentProvider;
using Quanero.Sharable.Common.Interface;

namespace ObleZo.HLS.Actors.Uninstaller
{
    /// <summary>
    /// Windows uninstaller: the steps of the Mac one that have no launchd part. It cleans the
    /// plug-ins, deregisters the fonts through FontIO and removes the install folder, answering
    /// with the exit code of the first step that fails.
    /// </summary>
    public class WinUninstaller : BaseUninstaller
    {
        /// <summary>
        /// Kept here because the base class holds its copies privately.
        /// </summary>
        private readonly IFileSystem fileSystem;
        private readonly IApplicationComponentProvider applicationComponentProvider;
        private readonly IPluginManager pluginManager;
        private readonly ILoggingAdapter logger = Logging.GetLogger(Context, (ILogMessageFormatter)null);

        public WinUninstaller(IFileSystem fileSystem, IApplicationComponentProvider applicationComponentProvider,
            IQuaneroProcessHelper processHelper, IAssetsHelper assetsHelper, IPluginManager pluginManager)
            : base(fileSystem, applicationComponentProvider, processHelper, assetsHelper)
        {
            this.fileSystem = fileSystem;
            this.applicationComponentProvider = applicationComponentProvider;
            this.pluginManager = pluginManager;
        }

        /// <summary>
        /// Steps run in order, and the first failure answers and returns, so later steps never run.
        /// All of it is synchronous.
        /// </summary>
        protected override Task HandleUninstallation(RequestUninstallation e)
        {
            try
            {
                logger.Info("Uninstaller started");
                if (!pluginManager.CleanPlugins(ShouldCleanPlugin, true))
                {
                    logger.Error("Error occured while cleaning up the plugin");
                    Sender.Tell(new ResponseUninstallationFinish(UninstallerExitCodes.PluginCleanUpFailureErrorCode));
                    return Task.CompletedTask;
                }

                // UninstallAllObleZo logs its own error, so only the reply is sent here.
                if (!UninstallAllObleZo())
                {
                    Sender.Tell(new ResponseUninstallationFinish(UninstallerExitCodes.FontRegisterFailureErrorCode));
                    return Task.CompletedTask;
                }

                var installDir = applicationComponentProvider.ApplicationInstallDir;
                // A missing install folder is not an error; the uninstall still answers success.
                if (fileSystem.Directory.Exists(installDir))
                {
                    fileSystem.Directory.Delete(installDir, true);
                }
                Sender.Tell(new ResponseUninstallationFinish());
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Unexpected Exception while uninstalling");
                // Any exception, including one from deleting the folder, is answered with the
                // common failure code.
                Sender.Tell(new ResponseUninstallationFinish(UninstallerExitCodes.CommonFailureErrorCode));
            }
            return Task.CompletedTask;
        }
    }
}
