/*
 * Runs uninstallation on macOS as one ordered sequence, started by a RequestUninstallation
 * message: plugin cleanup, unloading the monitor service agents, stopping applications,
 * deregistering fonts, unloading the daemon, then deleting the install directory, the plist files
 * and every user's workspace. When a checked step fails, the handler replies to the sender with a
 * ResponseUninstallationFinish carrying an exit code for that step and stops. Unloads, plist
 * deletions and workspace deletions are best effort and only logged. The work runs synchronously
 * inside the handler, which returns a completed task on every path, and the private helpers share
 * the injected file system and plist helper and swallow their own exceptions.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.IO.Abstractions;
using System.Threading.Tasks;
using Akka.Actor;
using Akka.Event;
using ObleZo.HLS.Actors.Messages.Uninstaller;
using ObleZo.HLS.Constants;
using ObleZo.Utilities;
using ObleZo.Utilities.Abstract;
using Quanero.Sharable.ApplicationComponentProvider;
using Quanero.Sharable.Common.Interface;
using Quanero.Sharable.SettingsManager;
using Quanero.Plugin.Core.Interface;

namespace ObleZo.HLS.Actors.Uninstaller
{
    /// <summary>
    /// Actor for uninstallation process in mac
    /// </summary>
    public partial class MacUninstaller : BaseUninstaller
    {
        /// <summary>
        /// Instance of <see cref="IFileSystem" />
        /// </summary>
        private readonly IFileSystem fileSystem;

        /// <summary>
        /// Instance of <see cref="IApplicationComponentProvider" />
        /// </summary>
        private readonly IApplicationComponentProvider appComponentsPathHelper;

        /// <summary>
        /// Instance of <see cref="IUserSettingsManager" />
        /// </summary>
        private readonly IUserSettingsManager userSettingsManager;

        /// <summary>
        /// Instance of <see cref="IPListHelper" />
        /// </summary>
        private readonly ObleZo.Utilities.Abstract.IPListHelper pListHelper;

        /// <summary>
        /// Instance of <see cref="ISysUserInfo" />
        /// </summary>
        private readonly ISysUserInfo sysUserInfo;

        /// <summary>
        /// Instance of <see cref="IPluginManager" />
        /// </summary>
        private readonly IPluginManager pluginManager;

        /// <summary>
        /// Log object
        /// </summary>
        private readonly ILoggingAdapter logger = Logging.GetLogger(Context, (ILogMessageFormatter)null);

        /// <summary>
        /// Initializes a new instance of the <see cref="MacUninstaller" /> class
        /// </summary>
        public MacUninstaller
        (
            IFileSystem fileSystem,
            IApplicationComponentProvider appComponentsPathHelper,
            ISysUserInfo sysUserInfo,
            IUserSettingsManager userSettingsManager,
            ObleZo.Utilities.Abstract.IPListHelper pListHelper,
            IQuaneroProcessHelper processHelper,
            IAssetsHelper assetsHelper,
            IPluginManager pluginManager
        ) : base
        (
            fileSystem,
            appComponentsPathHelper,
            processHelper,
            assetsHelper
        )
        {
            this.sysUserInfo = sysUserInfo;
            this.fileSystem = fileSystem;
            this.appComponentsPathHelper = appComponentsPathHelper;
            this.userSettingsManager = userSettingsManager;
            this.pListHelper = pListHelper;
            this.pluginManager = pluginManager;
        }

        /// <summary>
        /// Handles uninstallation process
        /// </summary>
        /// <param name="e">Instance of <see cref="RequestUninstallation" /></param>
        protected override Task HandleUninstallation(RequestUninstallation e)
        {
            // Any exception a helper does not handle, including one from path building or
            // directory enumeration, lands in the catch below and is reported as a common failure.
            try
            {
                var installDir = appComponentsPathHelper.ApplicationInstallDir;

                // Plist paths are computed up front so the same paths serve both for unloading and
                // for the later deletions.
                var updaterPlistPath = fileSystem.Path.Combine(
                    pListHelper.SystemLaunchAgentsDir,
                    Constant.Plists.UPDATER_PLIST_FILE_NAME
                );

                var daemonPlistPath =  fileSystem.Path.Combine(
                    pListHelper.LaunchDaemonsDir,
                    Constant.Plists.MFEP_PLIST_FILE_NAME
                );

                var msPlistPath = fileSystem.Path.Combine(
                    pListHelper.SystemLaunchAgentsDir,
                    Constant.Plists.MS_PLIST_FILE_NAME
                );

                logger.Info("Uninstaller started");

                logger.Info("Cleaning up the plugin");
                // Plugins are cleaned first, and a false result aborts with the plugin cleanup
                // exit code before anything else is touched.
                var isCleanedUpPlugin = pluginManager.CleanPlugins(ShouldCleanPlugin, true);

                if (!isCleanedUpPlugin)
                {
                    logger.Error("Error occured while cleaning up the plugin");
                    Sender.Tell(new ResponseUninstallationFinish(UninstallerExitCodes.PluginCleanUpFailureErrorCode));
                    return Task.CompletedTask;
                }

                // unload MS only after plugin is cleaned up
                logger.Info("Unloaded Monitor Service For All Users");
                // Runs only after plugin cleanup has succeeded, and its outcome is not checked, so
                // the sequence continues either way.
                TryUnloadLaunchAgentsForAllUsers(msPlistPath);

                logger.Info("Going to kill applications");
                // Applications are stopped before fonts are deregistered and files deleted, and a
                // false result ends the sequence with the common failure code.
                var isKillApplicationSuccess = KillApplications(string.Empty);
                if (!isKillApplicationSuccess)
                {
                    Sender.Tell(new ResponseUninstallationFinish(UninstallerExitCodes.CommonFailureErrorCode));
                    return Task.CompletedTask;
                }

                logger.Info("Going to deregister fonts");
                // A false result here is reported with the font registration exit code rather than
                // the common one.
                var isSuccess = UninstallAllObleZo();
                if (!isSuccess)
                {
                    logger.Error("Error occured while launching fontio service for deregistering fonts");
                    Sender.Tell(new ResponseUninstallationFinish(UninstallerExitCodes.FontRegisterFailureErrorCode));
                    return Task.CompletedTask;
                }

                logger.Info("Going to unload MFEP");
                // Unload failures are logged inside the helper and do not stop the sequence, so
                // deletion of the install directory proceeds even when unloading fails.
                TryUnloadLaunchDaemon(daemonPlistPath);
                logger.Info("Unloaded MFEP");

                // Only this deletion is checked, and DeleteIfExists returns true when nothing
                // exists at the path, so an already removed directory counts as success.
                var isDeleted = DeleteIfExists(installDir);
                logger.Info("Deleted Application directory");

                if (!isDeleted)
                {
                    Sender.Tell(new ResponseUninstallationFinish(UninstallerExitCodes.CommonFailureErrorCode));
                    return Task.CompletedTask;
                }

                // Delete Plist Files
                DeleteIfExists(msPlistPath);
                // Plist and workspace deletions ignore their results, so a leftover file does not
                // change the reported outcome.
                DeleteIfExists(daemonPlistPath);
                DeleteIfExists(updaterPlistPath);

                DeleteAllUserWorkspace();

                const string key = "Workspace";
                var value = "";
                // Writes the Workspace key through the settings manager once the per-user
                // workspace folders have been removed.
                userSettingsManager.Set(new Dictionary<string, string> { { key, value } });
                logger.Info("Deleted Workspace Directory");

                // A finish message built without an error code signals success to the sender.
                Sender.Tell(new ResponseUninstallationFinish());
                return Task.CompletedTask;
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Unexpected Exception while uninstalling");
                // A reply is still sent on an unexpected exception, so every path through the
                // handler answers the sender.
                Sender.Tell(new ResponseUninstallationFinish(UninstallerExitCodes.CommonFailureErrorCode));
                return Task.CompletedTask;
            }
        }

        /// <summary>
        /// Stops launch agent
        /// </summary>
        /// <param name="plistPath">Path ot the plist file</param>
        /// <param name="uid">Logged in user's UID</param>
        private void TryUnloadLaunchAgent(string plistPath, int uid)
        {
            try
            {
                pListHelper.UnloadLaunchAgent(plistPath, uid);
            }
            catch (Exception e)
            {
                // The failure is logged with the user's UID and swallowed, so a caller unloading
                // agents for several users can carry on.
                logger.Error(e, $"Error while unloading launch agent For User {uid}");
            }
        }

        /// <summary>
        /// Stops launch daemon
        /// </summary>
        /// <param name="plistPath">Path ot the plist file</param>
        private void TryUnloadLaunchDaemon(string plistPath)
        {
            try
            {
                pListHelper.UnloadLaunchDaemon(plistPath);
            }
            catch (Exception e)
            {
                // Swallowed so the uninstall sequence continues after a failed daemon unload.
                logger.Error(e, "Error while unloading launch daemon");
            }
        }

        /// <summary>
        /// Deletes user workspace from all users
        /// </summary>
        private void DeleteAllUserWorkspace()
        {
            const string usersDir = "/Users";
            // Only the immediate subdirectories of /Users are visited, and an exception thrown
            // here is not caught locally, so it surfaces as a common failure in the handler.
            var userDirs = fileSystem.Directory.GetDirectories(usersDir);
            logger.Info("[DeleteAllUserWorkspace] Existing Users dirs " + string.Join(",", userDirs));

            foreach (var dir in userDirs)
            {
                // For example, /Users/Shared gives /Users/Shared/Library/Application
                // Support/ObleZo; a missing folder counts as success, and a failed delete is
                // logged and the loop moves on.
                var workspaceDir = fileSystem.Path.Join(dir, "Library", "Application Support", "ObleZo");
                DeleteIfExists(workspaceDir);
            }
        }

        /// <summary>
        /// Deletes file or directory from the path if exists
        /// </summary>
        /// <param name="path">Path of the file or directory to be deleted</param>
        /// <returns>true if file or directory is deleted successfully, otherwise false</returns>
        private bool DeleteIfExists(string path)
        {
            try
            {
                // Both the directory check and the file check run, so one helper handles either
                // kind of path, and a path that is neither is left alone and still returns true.
                if (fileSystem.Directory.Exists(path))
                {
                    // The recursive delete removes the whole tree, not just an empty directory.
                    fileSystem.Directory.Delete(path, true);
                }

                if (fileSystem.File.Exists(path))
                {
                    fileSystem.File.Delete(path);
                }

                return true;
            }
            catch (Exception ex)
            {
                // Errors are logged and turned into false, so each caller decides whether a failed
                // delete matters.
                logger.Error(ex, "exception while deleting file");
                return false;
            }
        }
    }
}
