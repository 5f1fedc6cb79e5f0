/*
 * Tracks plugin install and enable state, and carries out install, uninstall, enable, disable,
 * update and prerequisite-file actions. GetAllPlugins loads the list from the config service into
 * _allplugins, then Fetch probes the file system and user settings to fill IsInstalled, IsEnabled
 * and IsUpdateAvailable, adding each plugin to the shared pluginCollection. Enable and Disable
 * store ENABLED or DISABLED under a key made of the plugin id plus MajorVersion (or Version), and
 * Fetch reads that key back through CheckPluginStatus. Install extracts the plugin archive after
 * clearing the old target, and Update wraps it. Most methods log exceptions instead of passing
 * them on.
 */
using Quanero.Plugin.Core.Helpers;
using Quanero.Plugin.Core.Interface;
using Quanero.Sharable.Common.Interface;
using Quanero.Sharable.SettingsManager;
using ObleZo.Utilities.Enums;
using Newtonsoft.Json;
using Serilog;
using System.IO.Abstractions;

using System.Diagnostics;
using System.Text.Json.Serialization;

using System.Text.Json;
using Constants = Quanero.Plugin.Core.Constants;

namespace Quanero.Plugin.Core
{
    public class PluginManager : IPluginManager
    {
        /// <summary>
        /// Latest list from the config service. It stays null until GetAllPlugins runs, and Fetch
        /// depends on it being set first.
        /// </summary>
        private PluginCollection? _allplugins;

        /// <summary>
        /// One collection serves the manager's whole lifetime and is cleared and refilled by each
        /// Fetch, so a caller holding the returned reference sees it change on the next
        /// GetAllPlugins.
        /// </summary>
        private readonly PluginCollection pluginCollection;
        private readonly IFileSystemHelper fileSystemHelper;
        private readonly IFileSystem fileSystem;
        private readonly IArchiveDecompressor archiveDecompressor;
        private readonly IUserSettingsManager userSettingsManager;
        private readonly IPluginConfig pluginConfig;
        private readonly IQuaneroProcessHelper quaneroProcessHelper;
        private readonly ISysUserInfo sysUserInfo;
        private readonly Serilog.ILogger logger;

        /// <summary>
        /// Only stores the dependencies; no plugin data is loaded until GetAllPlugins is called.
        /// </summary>
        public PluginManager(IQuaneroProcessHelper quaneroProcessHelper, IFileSystem fileSystem, IFileSystemHelper fileSystemHelper, IArchiveDecompressor archiveDecompressor, IUserSettingsManager userSettingsManager, IPluginConfig pluginConfig, ISysUserInfo sysUserInfo, Serilog.ILogger logger)
        {
            this.fileSystemHelper = fileSystemHelper;
            this.archiveDecompressor = archiveDecompressor;
            this.userSettingsManager = userSettingsManager;
            this.pluginConfig = pluginConfig;
            this.fileSystem = fileSystem;
            this.quaneroProcessHelper = quaneroProcessHelper;
            this.sysUserInfo = sysUserInfo;
            pluginCollection = new PluginCollection();
            this.logger = logger;
        }

        /// <summary>
        /// Reloads the list on every call, so the result reflects the config service and the disk
        /// at this moment. The object returned is the shared pluginCollection, not a new one.
        /// </summary>
        public PluginCollection GetAllPlugins()
        {
            _allplugins = pluginConfig.GetAllPlugins();
            Fetch();

            return pluginCollection;
        }

        public bool CleanPlugins(Func<Plugin, bool> filterAxn, bool hasAdminAccess)
        {
            try
            {
                // ToList fixes the filtered set before Disable or Uninstall change IsEnabled or
                // IsInstalled, which the filter may read.
                var pluginList = GetAllPlugins().Where(filterAxn).ToList();

                foreach (var plugin in pluginList)
                {
                    // A plugin with UseMFEP is only disabled when the caller lacks admin access,
                    // so its files stay in place. Every other match is removed from disk.
                    if (plugin.UseMFEP && !hasAdminAccess)
                    {
                        Disable(plugin);
                    }
                    else
                        Uninstall(plugin);
                }
                // Disable and Uninstall catch their own exceptions, so true means the loop
                // finished, not that every plugin was cleaned.
                return true;
            }
            catch (Exception ex)
            {
                logger.Error(ex, $"Exception thrown while cleaning plugins");
                return false;
            }
        }

        public bool IsUnSupportedPlugin(Plugin plugin)
        {
            return !plugin.IsSupported;
        }

        /// <summary>
        /// Mutates the Plugin objects from _allplugins in place and adds them to pluginCollection.
        /// If an exception stops the loop, the collection holds only the plugins processed before
        /// it.
        /// </summary>
        private void Fetch()
        {
            try
            {
                pluginCollection.Clear();
                foreach (var plugin in _allplugins!)
                {
                    var checkPath = plugin.TargetPath;

                    // A native plugin in a directory target lives in a subfolder named after the
                    // plugin, so presence is checked at TargetPath/PluginName. Install and
                    // Uninstall act on the same path.
                    if (plugin.IsNative && plugin.IsTargetPathDirectory)
                        checkPath = Path.Combine(plugin.TargetPath, plugin.PluginName);

                    plugin.IsInstalled = fileSystemHelper.CheckIfPathExistsOnLocalFileSystem(checkPath);

                    var defaultVersion = "0.0";
                    var versionPath = GetPluginTargetVersionPath(plugin);
                    if (plugin.IsInstalled)
                    {
                        // The plugin counts as enabled when it is not native, or when no version
                        // could be read (a missing file or value yields the default "0.0").
                        // Otherwise the stored setting decides. Example: PluginId "abc",
                        // MajorVersion null, Version "2.1" gives the key "abc_2.1". A version file
                        // with an extension other than .json or .plist yields null, which is not
                        // "0.0", so the stored setting decides.
                        plugin.IsEnabled = !plugin.IsNative || PluginConfigHelper.GetPluginVersion(versionPath, defaultVersion) == defaultVersion ||
                                        CheckPluginStatus(plugin.PluginId + "_" + (plugin.MajorVersion ?? plugin.Version));

                        // Only installed plugins are asked about pending updates; uninstalled ones
                        // are reset to not enabled with no update.
                        plugin.IsUpdateAvailable = pluginConfig.CheckForPendingUpdate(plugin);
                    }
                    else
                    {
                        plugin.IsEnabled = false;
                        plugin.IsUpdateAvailable = false;
                    }

                    pluginCollection.Add(plugin);
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Exception thrown while processing plugin fetch");
            }
        }

        /// <summary>
        /// A null TargetPath or PluginVersionPath counts as empty, and Path.Combine returns the
        /// second part alone when that part is rooted.
        /// </summary>
        private static string GetPluginTargetVersionPath(Plugin p)
        {
            string part1 = p.TargetPath ?? string.Empty;
            string part2 = p.PluginVersionPath ?? string.Empty;

            string combinedPath = Path.Combine(part1, part2);
            return combinedPath;
        }

        /// <summary>
        /// Install a Plugin
        /// </summary>
        /// <param name="plugin">Plugin</param>
        public void Install(Plugin plugin)
        {
            try
            {
                if (plugin == null)
                    throw new ArgumentNullException(nameof(plugin));

                logger.Information($"Installing plugin {plugin.PluginId} version {plugin.Version}");

                // The archive is extracted into this directory: the target itself when it is a
                // directory, otherwise the folder holding the target file.
                var targetFilePath = plugin.IsTargetPathDirectory ? plugin.TargetPath : fileSystem.Path.GetDirectoryName(plugin.TargetPath);

                // Native plugins also need the grandparent of the target path to exist (see
                // IsPluginTargetPathExists); non-native ones only need the source archive.
                if (fileSystem.File.Exists(plugin.SourcePath) &&
                    (IsPluginTargetPathExists(plugin) || !plugin.IsNative))
                {
                    // Old content is cleared first. A native directory target loses only the
                    // plugin's own subfolder, a non-native directory target is deleted and
                    // recreated whole, and a file target has just that file deleted.
                    if (plugin.IsTargetPathDirectory && plugin.IsNative)
                        fileSystemHelper.DeleteFileOrDirectory(Path.Combine(plugin.TargetPath!, plugin.PluginName));
                    else if (plugin.IsTargetPathDirectory)
                        fileSystemHelper.DeleteAndCreateTargetDirectory(plugin.TargetPath!);
                    else
                        fileSystemHelper.DeleteFileOrDirectory(plugin.TargetPath!);

                    // ExtractZip is used only when DecompressorMethod is EXTRACTZIP; a null method
                    // or any other value uses Unzip.
                    var success = plugin.DecompressorMethod != null && plugin.DecompressorMethod == DecompressorMethod.EXTRACTZIP
                                ? archiveDecompressor.ExtractZip(plugin.SourcePath, targetFilePath!) : archiveDecompressor.Unzip(plugin.SourcePath, targetFilePath!);
                    plugin.IsInstalled = success;
                    // IsUpdated is set only during an update, which Update signals by setting
                    // IsUpdateAvailable before calling here.
                    if (plugin.IsUpdateAvailable)
                        plugin.IsUpdated = success;
                }
                else
                {
                    logger.Error($"Plugin source file {plugin.SourcePath} not found or target directory {targetFilePath} not exists");
                    plugin.IsInstalled = false;
                    if (plugin.IsUpdateAvailable)
                        plugin.IsUpdated = false;
                }
            }
            catch (Exception ex)
            {
                plugin.IsInstalled = false;
                logger.Error("Exception thrown while processing plugin install. " + ex.ToString());
            }
        }

        /// <summary>
        /// Uninstall a Plugin
        /// </summary>
        /// <param name="plugin">Plugin</param>
        public void Uninstall(Plugin plugin)
        {
            try
            {
                if (plugin == null)
                    throw new ArgumentNullException(nameof(plugin));

                logger.Information($"Uninstalling plugin {plugin.PluginId} version {plugin.Version}");

                // Deletes the same path that Fetch checks for presence. IsInstalled is cleared
                // only when the helper reports that the delete succeeded.
                if (fileSystemHelper.DeleteFileOrDirectory(plugin.IsNative && plugin.IsTargetPathDirectory ? Path.Combine(plugin.TargetPath!, plugin.PluginName) : plugin.TargetPath!))
                    plugin.IsInstalled = false;
            }
            catch (Exception ex)
            {
                logger.Error("Exception thrown while processing plugin uninstall. " + ex.ToString());
            }
        }

        /// <summary>
        /// Enable a Plugin
        /// </summary>
        /// <param name="plugin">Plugin</param>
        public void Enable(Plugin plugin)
        {
            try
            {
                logger.Information($"Enabling plugin {plugin.PluginId} version {plugin.Version}");
                // Stores a one-entry dictionary under the key that Fetch reads through
                // CheckPluginStatus. MajorVersion is preferred, so plugins with the same id and
                // MajorVersion share one setting.
                userSettingsManager.Set(GetPlistValueToStore($@"{plugin.PluginId}_{plugin.MajorVersion ?? plugin.Version}", Constants.ENABLED));
                plugin.IsEnabled = true;
            }
            catch (Exception ex)
            {
                logger.Error("Exception thrown while processing plugin enable request. " + ex.ToString());
            }
        }

        /// <summary>
        /// Disable a Plugin
        /// </summary>
        /// <param name="plugin">Plugin</param>
        public void Disable(Plugin plugin)
        {
            try
            {
                logger.Information($"Disabling plugin {plugin.PluginId} version {plugin.Version}");
                // Uses the same key as Enable with DISABLED as the value. The in-memory flag
                // changes only after the write returns without an exception.
                userSettingsManager.Set(GetPlistValueToStore($@"{plugin.PluginId}_{plugin.MajorVersion ?? plugin.Version}", Constants.DISABLED));
                plugin.IsEnabled = false;
            }
            catch (Exception ex)
            {
                logger.Error("Exception thrown while processing plugin disable request. " + ex.ToString());
            }
        }

        public void Update(Plugin plugin)
        {
            try
            {
                logger.Information($"Updating plugin {plugin.PluginId} version {plugin.Version}");
                // Install reads this flag to decide whether to record IsUpdated. Afterwards the
                // update stays pending unless the install set IsUpdated to true.
                plugin.IsUpdateAvailable = true;
                Install(plugin);
                plugin.IsUpdateAvailable = !plugin.IsUpdated;
            }
            catch (Exception ex)
            {
                logger.Error("Exception thrown while processing plugin update. " + ex.ToString());
            }
        }

        public bool DeletePluginVersion(Plugin plugin)
        {
            // This key uses Version alone, whereas Enable and Disable prefer MajorVersion.
            return pluginConfig.DeleteVersion($@"{plugin.PluginId}_{plugin.Version}");
        }

        public bool CheckPluginStatus(string pluginKey)
        {
            string? pluginStatus;
            try
            {
                // A missing setting counts as DISABLED, so a plugin is enabled only when ENABLED
                // was stored. An exception also gives false.
                pluginStatus = userSettingsManager.Get(pluginKey) ?? Constants.DISABLED;
                return pluginStatus == Constants.ENABLED;
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Exception thrown while checking plugin enable/disable status.");
            }
            return false;
        }

        /// <summary>
        /// Wraps one key and value in the dictionary form that userSettingsManager.Set takes.
        /// </summary>
        private Dictionary<string, string> GetPlistValueToStore(string pluginKey, string value)
        {
            return new Dictionary<string, string>()
            {
                { pluginKey, value }
            };
        }


        public bool CheckIfAIPFileDeletionRequired(Plugin plugin)
        {
            // Only plugins whose HostId matches PluginHostId.ID can need the deletion; all others
            // return false at once.
            if (plugin.HostId != PluginHostId.ID.ToString())
            {
                return false; // AIP files are only relevant for InDesign clients
            }

            // Action is matched ignoring case here, unlike the exact comparison in
            // CopyPrerequisitesFiles and DeletePrerequisitesFiles. A null Prerequisites list
            // yields an empty sequence.
            var deletePrerequisites = plugin.Prerequisites?
                .Where(pr => string.Equals(pr.Action, PluginActionTypes.DELETE_FILE.ToString(), StringComparison.OrdinalIgnoreCase))
                ?? new List<Prerequisite>();

            try
            {
                foreach (var pr in deletePrerequisites)
                {
                    // A prerequisite without SupportedVersion contributes no paths here, so its
                    // plain TargetPath is never checked, unlike in DeletePrerequisitesFiles.
                    var versions = pr.SupportedVersion ?? new List<string>();

                    bool anyVersionExists = versions.Any(version =>
                    {
                        // Each supported version replaces the [VERSION] placeholder. For example,
                        // version "18.0" turns ".../[VERSION]/x" into ".../18.0/x". The first path
                        // that exists ends the search with true.
                        var resolvedPath = pr.TargetPath.Replace("[VERSION]", version);
                        return fileSystemHelper.CheckIfPathExistsOnLocalFileSystem(resolvedPath);
                    });

                    if (anyVersionExists)
                        return true;
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Exception thrown while checking prerequisites file (AIP files)");
            }

            return false;
        }

        public bool IsPluginTargetPathExists(Plugin plugin)
        {

            try
            {
                // Both branches end at the grandparent of TargetPath. A directory target
                // ...\A\B\Plugins gives ...\A\B and then ...\A, and a file target ...\A\B\x.dll
                // gives ...\A\B and then also ...\A.
                string? parentDirectory = plugin.IsTargetPathDirectory ? fileSystem.Directory.GetParent(plugin.TargetPath!)?.ToString()
                                    : fileSystem.Path.GetDirectoryName(plugin.TargetPath);
                // A null parent becomes an empty string, which GetParent rejects with an
                // exception, so the catch returns false.
                string? parentParentDirectory = fileSystem.Directory.GetParent(parentDirectory ?? string.Empty)?.ToString();
                return fileSystem.Directory.Exists(parentParentDirectory);
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool IsPluginHostApplicationExists(Plugin plugin)
        {
            try
            {
                // IsAppPathDirectory decides whether AppPath must exist as a folder or as a file.
                // Errors are logged and treated as absent.
                return plugin.IsAppPathDirectory ? fileSystem.Directory.Exists(plugin.AppPath) : fileSystem.File.Exists(plugin.AppPath);
            }
            catch (Exception ex)
            {
                logger.Error(ex, "exception in IsPluginHostApplicationExists, path = " + plugin.AppPath);
            }

            return false;
        }

        public bool CopyPrerequisitesFiles(Plugin plugin)
        {
            try
            {
                // Action must equal COPYFILE exactly, including case. A null Prerequisites list
                // skips the copy step and still returns true.
                var copyPrerequisites = plugin.Prerequisites?.Where(pr => pr.Action == PluginActionTypes.COPYFILE.ToString()).ToList();
                copyPrerequisites?.ForEach(pr =>
                {
                    // Copies prerequisite file for all supported versions
                    if (pr.SupportedVersion != null && pr.SupportedVersion.Count > 0)
                    {
                        // [VERSION] is replaced in both the source and target paths, so each
                        // supported version gets its own copy. Without versions, the paths are
                        // used as written.
                        foreach (string version in pr.SupportedVersion)
                        {
                            logger.Information($"Copying prerequisites file for plugin {pr.PluginId} version {version}");
                            fileSystemHelper.CopyContents(pr.SourcePath.Replace("[VERSION]", version), pr.TargetPath.Replace("[VERSION]", version));
                        }
                    }
                    else
                    {
                        fileSystemHelper.CopyContents(pr.SourcePath, pr.TargetPath);
                    }
                });

                return true;
            }
            catch (Exception ex)
            {
                // An exception in any copy stops the remaining copies and returns false; files
                // already copied stay in place.
                logger.Error(ex, "Exception thrown while copy prerequisites file (IAP file)");
                return false;
            }
        }
        public bool DeletePrerequisitesFiles(Plugin plugin)
        {
            try
            {
                // Starts true and is ANDed with each delete result, so one failed delete makes the
                // whole call false while the other deletes still run. Paths that do not exist are
                // skipped and do not count as failures.
                bool success = true;

                var copyPrerequisites = plugin.Prerequisites?.Where(pr => pr.Action == PluginActionTypes.DELETE_FILE.ToString()).ToList();

                copyPrerequisites?.ForEach(pr =>
                {
                    if (pr.SupportedVersion != null && pr.SupportedVersion.Count > 0)
                    {
                        foreach (string version in pr.SupportedVersion)
                        {
                            string filePath = pr.TargetPath.Replace("[VERSION]", version);
                            if (fileSystemHelper.CheckIfPathExistsOnLocalFileSystem(filePath))
                            {
                                logger.Information($"Deleting prerequisites file for plugin {plugin.PluginId} version {version}");
                                success &= fileSystemHelper.DeleteFileOrDirectory(filePath);
                            }
                        }
                    }
                    else
                    {
                        if (fileSystemHelper.CheckIfPathExistsOnLocalFileSystem(pr.TargetPath))
                        {
                            logger.Information($"Deleting prerequisites file for plugin {plugin.PluginId}");
                            success &= fileSystemHelper.DeleteFileOrDirectory(pr.TargetPath);
                        }

                    }


                });

                // When there are no DELETE_FILE prerequisites, or the list is null, nothing runs
                // and the result is true.
                return success;
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Exception thrown while copy prerequisites file (IAP file)");
                return false;
            }
        }

        public bool CheckAppNotRunning(Plugin plugin) 
        {
            try
            {
                // Processes are looked up by name without extension, so an AppPath of
                // ".../Tool.exe" is searched as "Tool".
                string appName = fileSystem.Path.GetFileNameWithoutExtension(plugin.AppPath);

                // OS user name is required to determine if any instances of app running in machinewise non-admin scenario
                var allProcesses = quaneroProcessHelper.GetProcessesByName(appName, sysUserInfo.CurrentUserName);

                // To fil if any same app name running but different path
                foreach (Process p in allProcesses)
                {
                    // Same-named processes from other locations are skipped. Only a main module
                    // path that contains AppPath, compared in lower case, counts as this app
                    // running.
                    string processPath = p.MainModule?.FileName?.ToLower() ?? string.Empty;
                    if (processPath.Contains(plugin.AppPath!.ToLower())){
                        logger.Information("App is running for pluginHostId {HostId} with Path {FilePath}", plugin.HostId, processPath);
                        return false;
                    }
                }
                // Finding no matching process, including finding no process at all, means the app
                // is not running.
                return true;
            }
            catch (Exception ex)
            {
                // Any error, including one from reading a process's main module, gives false, the
                // same answer as a running app.
                logger.Error(ex, "Exception thrown while checking app is running");
                return false;
            }          
        }
    }
}
