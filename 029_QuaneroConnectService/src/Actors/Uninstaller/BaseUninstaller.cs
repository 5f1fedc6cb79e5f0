/*
 * Provides the shared base for platform uninstaller actors. It registers one async handler for
 * RequestUninstallation and leaves the workflow itself to subclasses through HandleUninstallation.
 * Subclasses call the protected helpers, which delete paths, kill processes by exact name, remove
 * plugin and panel paths from the plugin config, unregister fonts for all users and remove each
 * user's workspace folder. Most helpers catch their own failures, log them and report a bool, so
 * the subclass decides which steps abort the workflow. TrackUninstalledAuditEventAsync sends an
 * audit event and then an analytics event, and sends the second whatever the first returned.
 */
using Akka.Actor;
using Akka.Event;
using Quanero.ConnectService.Abstract;
using Quanero.ConnectService.Actors.Messages;
using static Quanero.ConnectService.Actors.Messages.UninstallerMessages;
using Quanero.Analytics.Contracts.Enums;
using Quanero.Analytics.Contracts.Interfaces;
using Quanero.Analytics.Contracts.Models;
using Quanero.Audit.Contracts.Enums;
using Quanero.Audit.Contracts.Interfaces;
using Quanero.Audit.Contracts.Models;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using System;
using System.Collections.Generic;
using System.IO.Abstractions;
using System.Threading.Tasks;

using Quanero.Shareable.Core;




namespace Quanero.ConnectService.Actors.Uninstaller
{
    public abstract class BaseUninstaller : ReceiveActor
    {
        protected const string PelleMexAppName = "Vallania Connect +";
        protected const string ObleZoManagerName = "Vallania Fonts Manager";
        protected const string NotificationServiceName = "PelleMexPlusNotificationService";

        /// <summary>
        /// The same static list instance is assigned as EventTypes on every uninstall audit event
        /// built here.
        /// </summary>
        private static readonly List<string> _installationEventTypes = new List<string>
        {
            "App",
            "Installation"
        };

        protected ILoggingAdapter Logger { get; }
        /// <summary>
        /// Not stored in a field: each access reads the file system from FileSystemHelper, so it
        /// depends on FileSystemHelper having been set in the constructor.
        /// </summary>
        protected IFileSystem FileSystem => FileSystemHelper.FileSystem;
        protected ISystemInfo SystemInfo { get; }
        protected IProcessHelper ProcessHelper { get; }
        protected IFileSystemHelper FileSystemHelper { get; }
        protected IPathHelper PathHelper { get; }
        protected IFontCleanupHelper FontCleanupHelper { get; }
        protected IApplicationPathHelper ApplicationPathHelper { get; }
        protected ISysUserInfo SysUserInfo { get; }
        protected IAuditTrackingService AuditTrackingService { get; }
        private IAnalyticsService AnalyticsService { get; }
        private IAnalyticsContextService AnalyticsContext { get; }

        protected BaseUninstaller(
            

            ISystemInfo systemInfo, IProcessHelper processHelper, IFileSystemHelper fileSystemHelper, IPathHelper pathHelper,
            IFontCleanupHelper fontCleanupHelper, IApplicationPathHelper applicationPathHelper, ISysUserInfo sysUserInfo, IAuditTrackingService auditTrackingService,
            IAnalyticsService analyticsService,
            IAnalyticsContextService analyticsContext)
        {
            // Logger is taken from the actor Context during construction. Each dependency after it
            // is null-checked, and a null throws ArgumentNullException, which fails actor
            // creation.
            Logger = Akka.Event.Logging.GetLogger(Context);
            SystemInfo = systemInfo ?? throw new ArgumentNullException(nameof(systemInfo));
            ProcessHelper = processHelper ?? throw new ArgumentNullException(nameof(processHelper));
            FileSystemHelper = fileSystemHelper ?? throw new ArgumentNullException(nameof(fileSystemHelper));
            PathHelper = pathHelper ?? throw new ArgumentNullException(nameof(pathHelper));
            FontCleanupHelper = fontCleanupHelper ?? throw new ArgumentNullException(nameof(fontCleanupHelper));
            ApplicationPathHelper = applicationPathHelper ?? throw new ArgumentNullException(nameof(applicationPathHelper));
            SysUserInfo = sysUserInfo ?? throw new ArgumentNullException(nameof(sysUserInfo));
            AuditTrackingService = auditTrackingService ?? throw new ArgumentNullException(nameof(auditTrackingService));
            AnalyticsService = analyticsService ?? throw new ArgumentNullException(nameof(analyticsService));
            AnalyticsContext = analyticsContext ?? throw new ArgumentNullException(nameof(analyticsContext));

            // This is the only message the base registers. ReceiveAsync keeps the actor from
            // processing its next message until the handler's task completes.
            ReceiveAsync<RequestUninstallation>(HandleUninstallation);
        }

        /// <summary>
        /// MacUninstaller implements this as an ordered workflow that ends by telling the sender a
        /// ResponseUninstallationFinish.
        /// </summary>
        protected abstract Task HandleUninstallation(RequestUninstallation message);

        protected bool DeleteFileOrFolder(string path)
        {
            // A null, empty or whitespace path counts as success, so an unresolved path never
            // counts as a failure in CleanupPaths or the subclass steps.
            if (string.IsNullOrWhiteSpace(path))
            {
                Logger.Debug("Skipping delete - path is null or empty");
                return true;
            }
            // IsDirPath only chooses the word used in the log lines; the delete itself goes
            // through FileSystemHelper.DeleteFileOrFolder for both kinds.
            bool isDirectory = FileSystemHelper.IsDirPath(path);
            string itemType = isDirectory ? "directory" : "file";
            Logger.Info("Attempting to delete {0}: {1}", itemType, path);
            // The helper's result is returned unchanged. Exceptions from the helper are not caught
            // here, which is why CleanupPaths wraps each call in try/catch.
            bool success = FileSystemHelper.DeleteFileOrFolder(path);
            if (success)
            {
                Logger.Info("Successfully deleted {0}: {1}", itemType, path);
            }
            else
            {
                Logger.Error("Failed to delete {0}: {1}", itemType, path);
            }
            return success;
        }

        protected bool KillProcessesByName(string processName)
        {
            try
            {
                Logger.Info("Attempting to kill processes with name: {0}", processName);
                // The helper returns separate counts of processes it killed and processes it
                // failed to kill.
                var (successCount, failureCount) = ProcessHelper.KillProcessesByExactName(processName);

                // Zero for both means nothing with that name was running, which counts as success.
                if (successCount == 0 && failureCount == 0)
                {
                    Logger.Info("No processes found with name: {0}", processName);
                    return true; // Not an error if no process found
                }

                Logger.Info("Process termination complete. Success: {0}, Failed: {1}", successCount, failureCount);
                // A single failure makes the result false. For example, 3 killed and 1 failed
                // returns false even though most were stopped.
                return failureCount == 0;
            }
            catch (System.Exception ex)
            {
                Logger.Error("Error while killing processes: {0}", ex.Message);
                return false;
            }
        }

        protected bool CleanupInstalledPlugins()
        {
            try
            {
                Logger.Info("Cleaning up installed plugins and panels");
                // The runtime variables are built from the path helper for the current platform
                // and are used to resolve plugin and panel paths from the loaded config.
                var platform = SystemInfo.Platform;
                var pluginsConfig = PluginsConfigHelper.Load();
                var runtimeVariables = PluginsConfigHelper.BuildRuntimeVariables(PathHelper, platform);

                int cleanedPathsCount = 0;
                int failedPathsCount = 0;

                var allPluginPaths = PluginsConfigHelper.GetAllPluginPaths(pluginsConfig, platform, runtimeVariables);
                Logger.Info("Found {0} plugin paths to clean", allPluginPaths.Count);
                // Both path lists add to the same two counters by ref, so the final result covers
                // plugins and panels together.
                CleanupPaths(allPluginPaths, "plugin", ref cleanedPathsCount, ref failedPathsCount);

                var panelPaths = PluginsConfigHelper.GetPanelPaths(pluginsConfig, platform, runtimeVariables);
                if (panelPaths.Count > 0)
                {
                    Logger.Info("Found {0} panel paths to clean", panelPaths.Count);
                    CleanupPaths(panelPaths, "panel", ref cleanedPathsCount, ref failedPathsCount);
                }

                Logger.Info("Plugin cleanup completed - Success: {0}, Failed: {1}", cleanedPathsCount, failedPathsCount);
                // Returns true only when no path failed; for example, 5 deleted and 1 failed gives
                // false. Any exception while loading the config or resolving paths also gives
                // false.
                return failedPathsCount == 0;
            }
            catch (System.Exception ex)
            {
                Logger.Error(ex, "Error cleaning installed plugins");
                return false;
            }
        }

        protected bool CleanupFonts()
        {
            try
            {
                Logger.Info("Cleaning up activated/installed fonts");

                // The helper reports problems as a returned exception plus a list of font paths it
                // could not remove, and both are checked.
                var (exception, remainingPaths) = FontCleanupHelper.UnregisterFontsForAllUsers();

                if (exception != null)
                {
                    Logger.Error("Font cleanup failed: {0}", exception.Message);
                    return false;
                }

                // Even one remaining font fails the step.
                if (remainingPaths.Count > 0)
                {
                    Logger.Error("Font cleanup failed: could not remove {0} font(s)", remainingPaths.Count);
                    return false;
                }

                Logger.Info("Font cleanup completed successfully");
                return true;
            }
            catch (System.Exception ex)
            {
                Logger.Error(ex, "Font cleanup failed");
                return false;
            }
        }

        /// <summary>
        /// Virtual so a subclass can change how a single workspace is removed;
        /// DeleteAllUserWorkspaces calls it once per user.
        /// </summary>
        protected virtual void DeleteUserWorkspace(string workspacePath)
        {
            // The bool result is ignored, so a failed workspace delete shows up only in the log
            // written by DeleteFileOrFolder.
            DeleteFileOrFolder(workspacePath);
        }

        protected void DeleteAllUserWorkspaces()
        {
            try
            {
                Logger.Info("Deleting workspace directories for all users");
                var allUsers = SysUserInfo.GetAllUsers();
                // Each user has its own try/catch, so an error for one user does not stop the
                // others.
                foreach (var user in allUsers)
                {
                    try
                    {
                        var homePath = SysUserInfo.GetProfilePath(user);
                        // Users whose profile path cannot be resolved are skipped.
                        if (string.IsNullOrEmpty(homePath))
                        {
                            Logger.Debug("Could not resolve profile path for user {0}", user.UserName);
                            continue;
                        }
                        // The workspace path is the user's home folder joined with the relative
                        // UserWorkspace path from ApplicationPathHelper.
                        var workspacePath = FileSystem.Path.Combine(homePath, ApplicationPathHelper.GetRelativePath(ApplicationFolder.UserWorkspace));
                        Logger.Info("Deleting workspace for user {0}: {1}", user.UserName, workspacePath);
                        DeleteUserWorkspace(workspacePath);
                    }
                    catch (System.Exception ex)
                    {
                        Logger.Warning("Error deleting workspace for user {0}: {1}", user.UserName, ex.Message);
                    }
                }
                // This message is logged after the loop whatever the per-user outcomes were, and
                // the method returns nothing, so per-user results exist only in the log.
                Logger.Info("Workspace directories deleted successfully");
            }
            catch (System.Exception ex)
            {
                // Also catches failures from listing users, so workspace cleanup never throws to
                // its caller.
                Logger.Warning("Error deleting user workspaces (continuing anyway): {0}", ex.Message);
            }
        }

        /// <summary>
        /// Adds to the caller's counters instead of returning a result, so several path lists can
        /// be tallied together.
        /// </summary>
        private void CleanupPaths(IReadOnlyList<string> paths, string category, ref int successCount, ref int failureCount)
        {
            foreach (var path in paths)
            {
                try
                {
                    if (DeleteFileOrFolder(path))
                    {
                        successCount++;
                    }
                    else
                    {
                        Logger.Warning("Failed to delete {0}: {1}", category, path);
                        failureCount++;
                    }
                }
                catch (System.Exception ex)
                {
                    // An exception on one path counts as one failure, and the loop moves on to the
                    // next path.
                    Logger.Error(ex, "Error deleting {0}: {1}", category, path);
                    failureCount++;
                }
            }
        }

        protected async Task TrackUninstalledAuditEventAsync()
        {
            // Built as a successful uninstall event stamped with the current UTC time.
            var auditEvent = new AuditEvent
            {
                Operation = AppAuditOperation.Uninstall.ToOperationName(),
                OperationState = OperationState.Success,
                EventTypes = _installationEventTypes,
                PlatformEnvironment = "app",
                OccurredAt = DateTime.UtcNow,
                SubjectMetadata = new Dictionary<string, object>
                {
                    ["epicEventName"] = "app.uninstalled"
                }
            };

            // A false result is only logged and does not stop the analytics event. An exception
            // from TrackAuditEvent is not caught here and reaches the caller.
            if (!await AuditTrackingService.TrackAuditEvent(auditEvent))
            {
                Logger.Warning("Failed to send app uninstalled audit event");
            }

            // Runs after the audit send whether or not that send succeeded.
            await TrySendUninstalledCjaEventAsync();
        }

        private async Task TrySendUninstalledCjaEventAsync()
        {
            var eventName = AdobeAnalyticsEventName.AppUninstalled.ToEventName();
            try
            {
                Logger.Info("Sending CJA event {EventName}", eventName);

                // Status and source are fixed values and the reason is an empty string.
                var analyticsEvent = new AdobeAnalyticsEvent
                {
                    EventName = eventName,
                    EventNameEnum = AdobeAnalyticsEventName.AppUninstalled,
                    CapturedContext = AnalyticsContext.CreateSnapshot(),
                    AppUninstall = new AppUninstallDetails
                    {
                        UninstallStatus = "uninstalled",
                        UninstallReason = string.Empty,
                        UninstallerSource = "msi"
                    }
                };

                // The event is sent as a one-element batch.
                await AnalyticsService.TrackEventsAsync(new[] { analyticsEvent });

                Logger.Info("Sent app uninstalled CJA event {EventName}", eventName);
            }
            catch (System.Exception ex)
            {
                // Any analytics error is logged and swallowed here, so it never fails the
                // uninstall.
                Logger.Error(ex, "Failed to send app uninstalled CJA event {EventName}", eventName);
            }
        }

        
    }
}
