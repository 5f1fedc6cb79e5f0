/*
 * Runs the macOS uninstall as one ordered workflow in response to RequestUninstallation, using the
 * helpers from BaseUninstaller. It unloads the connect service launch agent for each user, removes
 * plugins, kills the related processes and unregisters fonts. It then deletes the agent plist and
 * user workspaces, sends the uninstall audit and analytics events, and finally deletes the
 * application directory. Plugin, font and application-directory failures stop the workflow with
 * their own exit codes, while the other steps only log problems. Outcomes are reported to the
 * requester as a ResponseUninstallationFinish.
 */
using Akka.Actor;
using Akka.DependencyInjection;
using Akka.Event;
using Quanero.Audit.Contracts.Interfaces;
using Quanero.ConnectService.Abstract;
using Quanero.ConnectService.Constants;
using static Quanero.ConnectService.Actors.Messages.UninstallerMessages;
using Quanero.Analytics.Contracts.Interfaces;
using Quanero.Shareable.Contracts.Constants;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Contracts.Models;
using Quanero.Shareable.Core;
using Quanero.FontBudgetManagement.Contracts.Interfaces;
using Microsoft.Extensions.DependencyInjection;

using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Security.Principal;

using System.IO.Abstractions;




namespace Quanero.ConnectService.Actors.Uninstaller
{
    /// <summary>
    /// Actor responsible for uninstalling Mac Connect Client
    /// Handles process termination, plist removal, font cleanup, and installation file removal
    /// </summary>
    public class MacUninstaller : BaseUninstaller
    {
        /// <summary>
        /// Used only to unload the connect service agent for each user id.
        /// </summary>
        private ILaunchdServiceManager launchdServiceManager;
        private readonly LaunchAgentDescriptor _connectServiceAgentDescriptor;

        /// <summary>
        /// Constructor
        /// </summary>
        public MacUninstaller(
            


            ISystemInfo systemInfo, IProcessHelper processHelper, IFileSystemHelper fileSystemHelper, IApplicationPathHelper applicationPathHelper,
            IPathHelper pathHelper,
            IFontCleanupHelper fontCleanupHelper,            ILaunchdServiceManager launchdServiceManager, ISysUserInfo sysUserInfo,
            IAuditTrackingService auditTrackingService,
            IAnalyticsService analyticsService,
            IAnalyticsContextService analyticsContext)
            : base(
            systemInfo, processHelper, fileSystemHelper, pathHelper, fontCleanupHelper, applicationPathHelper, sysUserInfo, auditTrackingService,
            analyticsService,
            analyticsContext)
        {
            this.launchdServiceManager = launchdServiceManager;
            // The descriptor identifies the connect service agent by label and by its plist in the
            // all-users LaunchAgents folder. The same object is used both to unload the agent and
            // to delete its plist later.
            _connectServiceAgentDescriptor = new LaunchAgentDescriptor
            {
                Label = "com.vallania.connect.service",
                PlistPath = Path.Combine(pathHelper.GetFolderPath(MacFolder.LaunchAgentsForAllUsers), "com.vallania.connect.service.plist")
            };
        }

        /// <summary>
        /// Handle uninstallation request
        /// </summary>
        protected override async Task HandleUninstallation(RequestUninstallation message)
        {
            Logger.Info("Workflow {WorkflowName} starts at {Timestamp}", "Product uninstall", DateTime.UtcNow);
            try
            {
                Logger.Info("=== macOS Uninstaller started ===");

                // Runs first and never stops the workflow, because its errors are logged inside.
                // The agent is unloaded here before its plist is deleted in a later step.
                UnloadConnectServiceForAllUsers();

                // A plugin failure aborts before any process is killed or any font is removed.
                if (!CleanupInstalledPlugins())
                {
                    SendFinishResponse(UninstallerExitCodes.PluginCleanUpFailure);
                    return;
                }

                // This step is best effort: its outcome never stops the workflow.
                KillVallaniaApplications();

                // A font failure stops the workflow before the plist, the workspaces and the
                // application directory are touched.
                if (!CleanupFonts())
                {
                    SendFinishResponse(UninstallerExitCodes.FontRegisterFailure);
                    return;
                }

                DeletePlistFiles();
                DeleteAllUserWorkspaces();

                // The events are sent before the application directory is deleted. An exception
                // thrown here goes to the catch and produces CommonFailure.
                await TrackUninstalledAuditEventAsync();

                // This is the last step. If it fails, CommonFailure is reported even though all
                // earlier steps have already run.
                if (!DeleteApplicationDirectory())
                {
                    SendFinishResponse(UninstallerExitCodes.CommonFailure);
                    return;
                }

                Logger.Info("=== macOS Uninstaller finished successfully ===");
                SendFinishResponse(UninstallerExitCodes.Success);
                Logger.Info("Workflow {WorkflowName} completed at {Timestamp}", "Product uninstall", DateTime.UtcNow);
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Workflow {WorkflowName} failed at {Timestamp}, Reason: Unexpected exception during macOS uninstallation - {Reason}",
                    "Product uninstall", DateTime.UtcNow, ex.Message);
                // Any unexpected exception maps to CommonFailure.
                SendFinishResponse(UninstallerExitCodes.CommonFailure);
            }
        }

        /// <summary>
        /// Kill all Vallania applications before deleting application directory
        /// </summary>
        private void KillVallaniaApplications()
        {
            try
            {
                Logger.Info("Step 3: Killing all Vallania applications (best effort)");

                bool allKilled = true;
                // The bool &= operator does not short-circuit, so every kill runs even after one
                // fails, and allKilled ends false if any call returned false.
                allKilled &= KillProcessesByName("SymeMex");
                allKilled &= KillProcessesByName(PelleMexAppName);
                allKilled &= KillProcessesByName("PelleMexUpdater");
                allKilled &= KillProcessesByName("PelleMexPlusHelperService");
                allKilled &= KillProcessesByName(NotificationServiceName);

                // Only a warning is logged, and the method returns nothing, so a surviving process
                // does not block the later steps.
                if (!allKilled)
                {
                    Logger.Warning("Some Vallania applications could not be killed (may require elevated permissions)");
                }
                else
                {
                    Logger.Info("All Vallania applications terminated successfully");
                }
            }
            catch (System.Exception ex)
            {
                Logger.Warning("Error killing Vallania applications (continuing anyway): {0}", ex.Message);
            }
        }

        /// <summary>
        /// Delete application directory
        /// </summary>
        private bool DeleteApplicationDirectory()
        {
            Logger.Info("Step 4: Deleting application directory");

            // Resolved path of the installed application folder.
            var appDirectory = ApplicationPathHelper.GetFolder(ApplicationFolder.Application);

            // DeleteFileOrFolder treats a blank path as success, so an unresolved directory
            // returns true here.
            if (!DeleteFileOrFolder(appDirectory))
            {
                Logger.Warning("Failed to delete application directory: {0}", appDirectory);
                return false;
            }
            Logger.Info("Application directory deleted successfully");
            return true;
        }

        /// <summary>
        /// Unlike the other steps this method is public. It logs each per-user unload result
        /// without acting on failures.
        /// </summary>
        public void UnloadConnectServiceForAllUsers()
        {
            try
            {
                Logger.Info("Unloading launch agents for all users");

                var allUsers = SysUserInfo.GetAllUsers();

                // Each user id is unloaded separately. The try/catch sits outside the loop, so an
                // exception stops the remaining users and is only logged.
                foreach (var userId in allUsers.Select(user => user.Id))
                {
                    Logger.Info("Unloading launch agents for userId {UserId}", userId);
                    var result = launchdServiceManager.UnloadForUser(_connectServiceAgentDescriptor, userId);
                    Logger.Info("Unloaded launch agent completed for userId: {UserId} With Status: {Status}", userId, result.Success);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Error unloading launch agents");
            }
        }

        /// <summary>
        /// Delete plist files for login agent and daemon
        /// </summary>
        private void DeletePlistFiles()
        {
            Logger.Info("Step 5: Deleting plist files");

            // Delete login agent plist

            try
            {
                // The existence check means a plist that is already gone is not treated as an
                // error.
                if (FileSystem.File.Exists(_connectServiceAgentDescriptor.PlistPath))
                {
                    FileSystem.File.Delete(_connectServiceAgentDescriptor.PlistPath);
                    Logger.Info("Deleted plist: {0}", _connectServiceAgentDescriptor.PlistPath);
                }
            }
            catch (System.Exception ex)
            {
                Logger.Warning("Error deleting plist files (continuing anyway): {0}", ex.Message);
            }
        }

        /// <summary>
        /// Zero is the success code and uses the parameterless response; any other value is passed
        /// into the response. The reply goes to Sender, which is InitActor when the request came
        /// from its HandleInit.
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
        /// Create props for MacUninstaller
        /// </summary>
        public static Props GetProps(ActorSystem system)
        {
            // Constructor dependencies are resolved through the actor system's dependency
            // resolver.
            return DependencyResolver.For(system).Props<MacUninstaller>();
        }
    }
}
