/*
 * Runs the Windows uninstall workflow for a RequestUninstallation message in a fixed order. Plugin
 * cleanup, font cleanup and terminating the product's processes each stop the workflow on failure
 * with their own exit code. After that, deleting workspaces, removing the logon task, recording
 * the audit event and removing the MSI package follow. The task removal and MSI steps log their
 * errors and continue. The sender gets a ResponseUninstallationFinish, and any unexpected
 * exception maps to CommonFailure. Workspace deletion is overridden with a fallback that schedules
 * files for deletion on reboot and moves them into the Windows temp folder.
 */
namespace Quanero.ConnectService.Actors.Uninstaller;
using System.Runtime.Versioning;
using Akka.Actor;
using Akka.DependencyInjection;
using Akka.Event;
using Quanero.Analytics.Contracts.Interfaces;
using Quanero.Audit.Contracts.Interfaces;
using Quanero.ConnectService.Abstract;
using static Quanero.ConnectService.Actors.Messages.UninstallerMessages;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;

/// <summary>
/// Windows-specific uninstaller using MSI uninstall via msiexec
/// </summary>
[SupportedOSPlatform("windows")]
public class WinUninstaller : BaseUninstaller
{
    private readonly IRegistryService _registryService;
    private readonly ITaskSchedulerService _taskSchedulerService;
    private readonly IWindowsNativeFileService _windowsNativeFileService;

    /// <summary>
    /// This exact name is passed to UnregisterTask, so it must match the name the logon task was
    /// registered under.
    /// </summary>
    private const string MonitorLogonTaskNameBase = "MTConnectMonitorStartup";
    private const string WorkflowName = "Product uninstall";
    private const string PelleMexMonitorName = "PelleMexMonitor";
    private const string SymeMexName = "SymeMex";
    private const string PelleMexUpdaterName = "PelleMexUpdater";
    private const string PelleMexPlusHelperName = "PelleMexPlusHelperService";
    // msiexec: ERROR_UNKNOWN_PRODUCT, the product is not installed (or was already removed).
    private const int MsiUninstallProductNotInstalledOrAlreadyRemovedExitCode = 1605;

    public WinUninstaller(
        ISystemInfo systemInfo,
        IProcessHelper processHelper,
        IFileSystemHelper fileSystemHelper,
        IApplicationPathHelper applicationPathHelper,
        IRegistryService registryService,
        IPathHelper pathHelper,
        IFontCleanupHelper fontCleanupHelper,
        ISysUserInfo sysUserInfo,
        ITaskSchedulerService taskSchedulerService,
        IWindowsNativeFileService windowsNativeFileService,
        IAuditTrackingService auditTrackingService,
        IAnalyticsService analyticsService,
        IAnalyticsContextService analyticsContext)
        : base(systemInfo, processHelper, fileSystemHelper, pathHelper, fontCleanupHelper, applicationPathHelper, sysUserInfo, auditTrackingService, analyticsService, analyticsContext)
    {
        _registryService = registryService;
        _taskSchedulerService = taskSchedulerService;
        _windowsNativeFileService = windowsNativeFileService;
    }

    /// <summary>
    /// The three guarded steps run first, and each early return skips every later step, including
    /// MSI removal. So a failed font cleanup leaves the product installed.
    /// </summary>
    protected override async Task HandleUninstallation(RequestUninstallation message)
    {
        Logger.Info("Workflow {WorkflowName} starts at {Timestamp}", WorkflowName, DateTime.UtcNow);
        try
        {
            Logger.Info("=== Windows Uninstaller started ===");
            if (!CleanupInstalledPlugins())
            {
                SendFinishResponse(Quanero.ConnectService.Constants.UninstallerExitCodes.PluginCleanUpFailure);
                return;
            }

            if (!CleanupFonts())
            {
                SendFinishResponse(Quanero.ConnectService.Constants.UninstallerExitCodes.FontRegisterFailure);
                return;
            }

            if (!KillVallaniaApplications())
            {
                SendFinishResponse(Quanero.ConnectService.Constants.UninstallerExitCodes.AppTerminationFailure);
                return;
            }

            // Workspaces are deleted only after the product's processes have been terminated.
            DeleteAllUserWorkspaces();
            // RemoveScheduledTasks and UninstallMsi catch their own errors, so their failures do
            // not change the Success result sent below.
            RemoveScheduledTasks();
            await TrackUninstalledAuditEventAsync();
            // The MSI is removed after the audit event is recorded. Its folder deletion happens
            // only when msiexec returns 0.
            UninstallMsi();
            SendFinishResponse(Quanero.ConnectService.Constants.UninstallerExitCodes.Success);
            Logger.Info("Workflow {WorkflowName} processed at {Timestamp}", WorkflowName, DateTime.UtcNow);
        }
        catch (Exception ex)
        {
            // Any exception not caught inside a step ends up here and is reported as
            // CommonFailure.
            Logger.Error(ex, "Workflow {WorkflowName} failed at {Timestamp}, Reason: Unexpected exception during Windows uninstallation - {Reason}", WorkflowName, DateTime.UtcNow, ex.Message);
            SendFinishResponse(Quanero.ConnectService.Constants.UninstallerExitCodes.CommonFailure);
        }
    }

    private bool KillVallaniaApplications()
    {
        try
        {
            Logger.Info("Step 2: Killing all Vallania applications");

            // The non-short-circuit &= runs every kill even after one fails. For example, if the
            // monitor kill fails, the other five are still attempted and the result ends up false.
            var result = true;

            // Kill processes by name since we don't have the original path
            result &= KillProcessesByName(PelleMexMonitorName);
            result &= KillProcessesByName(SymeMexName);
            result &= KillProcessesByName(PelleMexAppName);
            result &= KillProcessesByName(PelleMexUpdaterName);
            result &= KillProcessesByName(PelleMexPlusHelperName);
            result &= KillProcessesByName(NotificationServiceName);

            if (!result)
            {
                Logger.Error("Failed to kill all Vallania applications");
                return false;
            }

            Logger.Info("All Vallania applications terminated successfully");
            return true;
        }
        catch (Exception ex)
        {
            // Only the message is logged here, not the exception object, so the stack trace is
            // lost.
            Logger.Error("Error killing Vallania applications: {0}", ex.Message);
            return false;
        }
    }

    private void RemoveScheduledTasks()
    {
        try
        {
            Logger.Info("Step 4: Removing scheduled tasks");

            // A false result means the task was not found. That is logged at debug level and is
            // not treated as an error.
            var removed = _taskSchedulerService.UnregisterTask(MonitorLogonTaskNameBase);

            if (removed)
            {
                Logger.Info("Scheduled task removed successfully");
            }
            else
            {
                Logger.Debug("Scheduled task not found or already removed: {0}", MonitorLogonTaskNameBase);
            }
        }
        catch (Exception ex)
        {
            Logger.Warning("Error removing scheduled tasks (continuing anyway): {0}", ex.Message);
        }
    }

    private void UninstallMsi()
    {
        try
        {
            Logger.Info("Step 6: Uninstalling MSI");

            // Get ProductCode from registry
            var productCode = GetProductCodeFromRegistry();

            // When the lookup returns null or an empty string, msiexec is not run and the package
            // is treated as already removed.
            if (string.IsNullOrEmpty(productCode))
            {
                Logger.Info("MSI not found or already uninstalled (no product code found)");
                return;
            }

            Logger.Info("Found ProductCode: {0}", productCode);

            // Uninstall using msiexec
            var (exitCode, output, error) = ProcessHelper.ExecProcess("msiexec.exe", $"/x {productCode} /qn /norestart");

            // Exit code 0 leads to deleting the application folder, and 1605 is logged as already
            // removed. Any other code is only a warning, and none of them changes the workflow's
            // result.
            if (exitCode == 0)
            {
                Logger.Info("MSI uninstalled successfully");
                try
                {
                    var applicationFolderPath = ApplicationPathHelper.GetFolder(ApplicationFolder.ApplicationExeFolder);
                    Logger.Info("Deleting application folder: {0}", applicationFolderPath);
                    // The folder is deleted only after msiexec reported success, so files are not
                    // removed out from under an installer that failed.
                    DeleteFileOrFolder(applicationFolderPath);
                }
                catch (Exception ex)
                {
                    Logger.Warning("Error deleting application folder (continuing anyway): {0}", ex.Message);
                }
            }
            else if (exitCode == MsiUninstallProductNotInstalledOrAlreadyRemovedExitCode)
            {
                Logger.Info("MSI not found or already uninstalled");
            }
            else
            {
                Logger.Warning("MSI uninstall returned exit code: {0}, output: {1}, error: {2}", exitCode, output, error);
            }
        }
        catch (Exception ex)
        {
            Logger.Warning("Error uninstalling MSI (continuing anyway): {0}", ex.Message);
        }
    }

    private string? GetProductCodeFromRegistry()
    {
        try
        {
            Logger.Info("Searching for product code in registry");

            // Search for our product by display name
            var productCode = _registryService.FindProductCodeByDisplayName(PelleMexAppName);

            if (productCode != null)
            {
                Logger.Info("Found product code: {0}", productCode);
            }
            else
            {
                Logger.Info("No product code found in registry");
            }

            return productCode;
        }
        catch (Exception ex)
        {
            Logger.Warning("Error querying registry for ProductCode: {0}", ex.Message);
            // A registry error is treated the same as not being installed, so the MSI step is
            // skipped.
            return null;
        }
    }

    /// <summary>
    /// A normal delete is tried first. If it fails, each file the pattern lists is scheduled for
    /// deletion on the next reboot, and if it still exists it is moved into the Windows temp folder
    /// under a new 32-character hex name. Failures inside the fallback are logged and not thrown.
    /// </summary>
    protected override void DeleteUserWorkspace(string workspacePath)
    {
        if (DeleteFileOrFolder(workspacePath))
        {
            return;
        }

        Logger.Warning("Workspace delete failed; applying reboot/temp fallback: {0}", workspacePath);
        try
        {
            var windowsTempDir = PathHelper.GetFolderPath(WinFolder.Temp);
            var files = FileSystemHelper.EnumerateFilesByPattern(workspacePath, ".*");
            foreach (var file in files)
            {
                _windowsNativeFileService.ScheduleFileDeleteOnNextReboot(file);
                if (FileSystem.File.Exists(file))
                {
                    FileSystem.File.Move(file, FileSystem.Path.Combine(windowsTempDir, $"{Guid.NewGuid():N}.tmp"));
                }
            }
        }
        catch (Exception ex)
        {
            Logger.Error(ex, "DeleteUserWorkspace fallback failed for {0}", workspacePath);
        }
    }

    /// <summary>
    /// An exit code of 0 is sent with the parameterless response, and any other value is carried in
    /// the response.
    /// </summary>
    private void SendFinishResponse(int exitCode)
    {
        if (exitCode == 0)
        {
            Sender.Tell(new ResponseUninstallationFinish());
        }
        else
        {
            Sender.Tell(new ResponseUninstallationFinish(exitCode));
        }
    }

    /// <summary>
    /// The Akka.DependencyInjection resolver builds the Props, so all of the constructor's services
    /// come from the application's service provider.
    /// </summary>
    public static Props GetProps(ActorSystem system)
    {
        return DependencyResolver.For(system).Props<WinUninstaller>();
    }
}
