using System;
using System.Collections.Generic;
using System.IO.Abstractions;
using System.Threading.Tasks;
using Akka.Actor;
using Akka.Event;
using ObleZo.HLS.Actors.Messages.Uninstaller;
using Quanero.Plugin.Core;
using Quanero.Sharable.ApplicationComponentProvider;
using Quanero.Sharable.Common.Interface;

namespace ObleZo.HLS.Actors.Uninstaller
{
    /// <summary>
    /// Steps shared by the platform uninstallers. One RequestUninstallation runs one whole
    /// uninstall; the platform class answers it with ResponseUninstallationFinish.
    /// </summary>
    public abstract class BaseUninstaller : ReceiveActor
    {
        /// <summary>
        /// The product's own applications that may be running while it is uninstalled.
        /// </summary>
        private static readonly ApplicationComponent[] RunningApplications =
        {
            ApplicationComponent.MainUi, ApplicationComponent.MonitorService, ApplicationComponent.NOTIFICATION_SERVICE,
            ApplicationComponent.AppHelperProcess, ApplicationComponent.UPDATER
        };

        private readonly IFileSystem fileSystem;
        private readonly IApplicationComponentProvider applicationComponentProvider;
        private readonly IQuaneroProcessHelper processHelper;
        private readonly IAssetsHelper assetsHelper;
        private readonly ILoggingAdapter baseLogger = Context.GetLogger();

        protected BaseUninstaller(IFileSystem fileSystem, IApplicationComponentProvider applicationComponentProvider,
            IQuaneroProcessHelper processHelper, IAssetsHelper assetsHelper)
        {
            this.fileSystem = fileSystem;
            this.applicationComponentProvider = applicationComponentProvider;
            this.processHelper = processHelper;
            this.assetsHelper = assetsHelper;
            ReceiveAsync<RequestUninstallation>(HandleUninstallation);
        }

        protected abstract Task HandleUninstallation(RequestUninstallation e);

        /// <summary>
        /// Every plug-in the product installed is removed on uninstall.
        /// </summary>
        protected virtual bool ShouldCleanPlugin(Plugin plugin) => true;

        /// <summary>
        /// Ends the product's running applications, of the given user only when a name is given.
        /// No running application counts as success.
        /// </summary>
        protected bool KillApplications(string userName)
        {
            var isSuccess = true;
            foreach (var component in RunningApplications)
            {
                try
                {
                    var path = applicationComponentProvider.GetComponentInfo(component)?.Path;
                    if (string.IsNullOrEmpty(path))
                    {
                        continue;
                    }
                    var processName = fileSystem.Path.GetFileNameWithoutExtension(path);
                    var args = new List<string> { "-x" };
                    if (!string.IsNullOrEmpty(userName))
                    {
                        args.Add("-u");
                        args.Add(userName);
                    }
                    args.Add(processName);
                    // pkill exits 1 when nothing matched, which is not a failure here.
                    var (exitCode, _, error) = processHelper.ExecProcess("pkill", args);
                    if (exitCode > 1)
                    {
                        baseLogger.Error($"Could not end {processName}: {error}");
                        isSuccess = false;
                    }
                }
                catch (Exception ex)
                {
                    baseLogger.Error(ex, $"Error while ending {component}");
                    isSuccess = false;
                }
            }
            return isSuccess;
        }

        /// <summary>
        /// Has FontIO deregister every font the product activated.
        /// </summary>
        protected bool UninstallAllObleZo()
        {
            var fontIoPath = applicationComponentProvider.GetComponentInfo(ApplicationComponent.FontIO).Path;
            var error = assetsHelper.UninstallAllObleZo(fontIoPath);
            if (error != null)
            {
                baseLogger.Error(error, "Error while deregistering fonts");
                return false;
            }
            return true;
        }
    }
}
