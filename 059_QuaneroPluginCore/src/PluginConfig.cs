/*
 * Loads the platform's plugin config JSON into a cached collection. Along the way it expands path
 * placeholders, drops entries for other CPU architectures, and checks each plugin for an update by
 * extracting its source archive to a temp folder and comparing version files. Versions are kept in
 * a repository keyed by strings: PLUGIN_CONFIG for the file itself and PluginId_Version for each
 * plugin. GetAllPlugins is the entry point. Most failures are logged and turned into false, while
 * GetPluginData lets them propagate.
 */
using Microsoft.Extensions.Configuration;
using Quanero.Sharable.ApplicationComponentProvider;
using System.Text.Json;
using Quanero.Plugin.Core.Helpers;
using Quanero.Plugin.Core.Interface;
using System.IO.Abstractions;
using Quanero.Sharable.Common.Interface;
using Quanero.Sharable.Common.Enums;
using Akka.Util.Internal;
using Quanero.Database.Interface;
using Quanero.Database.DataModal;
using Serilog;

namespace Quanero.Plugin.Core
{
    public class PluginConfig : IPluginConfig
    {
        private PluginJson pluginData;
        /// <summary>
        /// Cache returned by GetAllPlugins. This class only adds to it, and callers receive this
        /// same instance.
        /// </summary>
        private readonly PluginCollection _plugins;
        private readonly IApplicationComponentProvider applicationComponentProvider;
        private readonly IArchiveDecompressor archiveDecompressor;
        private readonly IConfiguration config;
        /// <summary>
        /// May be null; every version method checks for that and returns false.
        /// </summary>
        private readonly IRepository<PluginConfigVersion> pluginConfigVersionRepository;
        private readonly IFileSystem fileSystem;
        private readonly IRegistryService registryService;
        private readonly ILogger logger;
        private readonly ISystemInfo systemInfo;

        public PluginConfig(IApplicationComponentProvider applicationComponentProvider, IArchiveDecompressor archiveDecompressor, IConfiguration config, ILogger logger, IFileSystem fileSystem, IRegistryService registryService, ISystemInfo systemInfo, IRepository<PluginConfigVersion> pluginConfigVersionRepository)
        {
            this.applicationComponentProvider = applicationComponentProvider;
            this.archiveDecompressor = archiveDecompressor;
            this.config = config;
            this.pluginConfigVersionRepository = pluginConfigVersionRepository;
            this.logger = logger;
            this.fileSystem = fileSystem;
            this.registryService = registryService;
            this.systemInfo = systemInfo;
            // Starts empty; the first GetAllPlugins call fills it.
            _plugins = new PluginCollection();
        }

        /// <summary>
        /// Throws when the key is missing or empty, or when the platform is neither WIN nor MAC.
        /// For example, [VALLANIAAPP]/configs with install folder /Apps/Q on MAC gives
        /// /Apps/Q/configs/plugins-mac.json.
        /// </summary>
        private string GetPluginConfigPath()
        {
            // The configured value may contain [VALLANIAAPP], which is replaced with the
            // application install folder; a relative value is taken from the executable's folder.
            if (config["PluginConfigsPath"] is not string pluginConfigsPath || string.IsNullOrEmpty(pluginConfigsPath))
            {
                throw new Exception("PluginConfigsPath is not defined in config file");
            }

            string pluginConfigsDir = Path.GetFullPath(pluginConfigsPath.Replace("[VALLANIAAPP]", applicationComponentProvider.ApplicationInstallDir), AppContext.BaseDirectory);
            return systemInfo.Platform switch
            {
                PLATFORM.WIN => Path.Combine(pluginConfigsDir, "plugins-win.json"),
                PLATFORM.MAC => Path.Combine(pluginConfigsDir, "plugins-mac.json"),
                _ => throw new Exception("Unsupported platform for plugin config"),
            };
        }

        /// <summary>
        /// Any exception, including one from the path lookup, is logged and turns into false, which
        /// GetAllPlugins ignores.
        /// </summary>
        private bool ReadPluginConfig()
        {
            try
            {
                string pluginConfigPath = GetPluginConfigPath();
                string pluginsJson = fileSystem.File.ReadAllText(pluginConfigPath);

                pluginData = JsonSerializer.Deserialize<PluginJson>(pluginsJson);
                // Stores the file's version under PLUGIN_CONFIG when none is stored yet or this
                // one is newer. This runs before any plugin is processed.
                if (CheckPluginConfigVersion(pluginData.Version))
                {
                    SaveVersion("PLUGIN_CONFIG", pluginData.Version);
                }
                var plugins = pluginData?.Plugins ?? throw new ArgumentNullException(nameof(pluginData));
                // The architecture is compared as the enum's ToString text, so CPUArchs in the
                // JSON must use the same spelling and case; non-matching entries never reach the
                // cache.
                foreach (var plugin in plugins.Where(plugin => plugin.CPUArchs == null || plugin.CPUArchs.Contains(systemInfo.CpuArchitecture.ToString())))
                {
                    // SourcePath, TargetPath and PluginIcon must be present in JSON, because a
                    // null here throws and aborts the whole read, leaving the cache partly filled.
                    // A relative SourcePath is taken from the executable's folder, as the config path.
                    plugin.SourcePath = Path.GetFullPath(plugin.SourcePath.Replace("[VALLANIAAPP]", applicationComponentProvider.ApplicationInstallDir)
                                                        .Replace("[HOME]", Constants.HomeDirectory)
                                                        .Replace("[PROGRAMFILES]", Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles)), AppContext.BaseDirectory);
                    // TargetPath is not made absolute, unlike SourcePath. It accepts [APPDATA] but
                    // not [VALLANIAAPP].
                    plugin.TargetPath = plugin.TargetPath.Replace("[APPDATA]", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData))
                                                        .Replace("[HOME]", Constants.HomeDirectory)
                                                        .Replace("[PROGRAMFILES]", Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles));
                    // Runs after the placeholders are replaced, so it sees the expanded target
                    // path.
                    PluginConfigHelper.CheckTargetPathForRegistry(plugin, logger, registryService);
                    // A missing AppPath becomes an empty string instead of null.
                    plugin.AppPath = plugin.AppPath != null ? plugin.AppPath.Replace("[VALLANIAAPP]" , applicationComponentProvider.ApplicationInstallDir)
                                                        .Replace("[HOME]", Constants.HomeDirectory)
                                                        .Replace("[PROGRAMFILES]", Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles)) : "";
                    plugin.PluginIcon = plugin.PluginIcon.Replace("[VALLANIAAPP]", applicationComponentProvider.ApplicationInstallDir)
                                                        .Replace("[HOME]", Constants.HomeDirectory)
                                                        .Replace("[PROGRAMFILES]", Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles));
                    if (plugin.Prerequisites != null)
                    {
                        // Prerequisites for other architectures are removed from the list in
                        // place; a null CPUArchs keeps the entry.
                        plugin.Prerequisites.RemoveAll(p => p.CPUArchs != null && !p.CPUArchs.Contains(systemInfo.CpuArchitecture.ToString()));
                        foreach (var prerequisite in plugin.Prerequisites)
                        {
                            // Null-conditional here, unlike the plugin's own paths, so a
                            // prerequisite may omit SourcePath or TargetPath.
                            prerequisite.SourcePath = prerequisite.SourcePath?.Replace("[VALLANIAAPP]", applicationComponentProvider.ApplicationInstallDir)
                                                        .Replace("[HOME]", Constants.HomeDirectory)
                                                        .Replace("[PROGRAMFILES]", Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles));
                            prerequisite.TargetPath = prerequisite.TargetPath?.Replace("[APPDATA]", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData))
                                                        .Replace("[HOME]", Constants.HomeDirectory)
                                                        .Replace("[PROGRAMFILES]", Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles));
                            prerequisite.IsTargetPathDirectory = prerequisite.TargetPath != null ? prerequisite.TargetPath.EndsWith("\\") || prerequisite.TargetPath.EndsWith("/") : false;
                        }
                    }
                    // Must be set before CheckForUpdate, which reads it to decide whether to step
                    // into the archive's first subfolder.
                    plugin.IsTargetPathDirectory = plugin.TargetPath.EndsWith("\\") || plugin.TargetPath.EndsWith("/");
                    CheckForUpdate(plugin);
                    _plugins.Add(plugin);
                }
                return true;
            }
            catch (Exception e)
            {
                logger.Error("Exception thrown while reading plugin config json. " + e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Returns true when the check ran to the end, and false when PluginVersionPath is null or
        /// an exception was logged. The real outcome goes into the plugin's version and update
        /// fields.
        /// </summary>
        private bool CheckForUpdate(Plugin plugin)
        {
            bool Updated = false;
            try
            {
                if (plugin.PluginVersionPath != null)
                {
                    string InitialValue = "0.0";
                    string InstallFailed = "Error";
                    string pluginAvailableVersion = "";
                    string pluginInstalledVersion = "";
                    string pluginTmpSourcePath = "";

                    // The temp folder is named after plugin id and config version: PluginId abc
                    // with Version 2 gives plugintmp-abc_2. It is wiped first so a previous run's
                    // files do not mix in.
                    var id = plugin.PluginId + "_" + plugin.Version;
                    string tempFolderPath = Path.Combine(Path.GetTempPath(), "plugintmp-" + id);
                    if (fileSystem.Directory.Exists(tempFolderPath))
                    {
                        fileSystem.Directory.Delete(tempFolderPath, true);
                    }

                    // Only the exact string EXTRACTZIP selects the external unzip program; null or
                    // any other value uses the in-process extractor.
                    bool isExtracted = (plugin.DecompressorMethod != null && plugin.DecompressorMethod == DecompressorMethod.EXTRACTZIP) ?
                                archiveDecompressor.ExtractZip(plugin.SourcePath, tempFolderPath) : archiveDecompressor.Unzip(plugin.SourcePath, tempFolderPath);

                    var directories = fileSystem.Directory.GetDirectories(tempFolderPath);
                    // When the archive holds subfolders and the target is not a folder path,
                    // versions are read from inside the first subfolder. The order GetDirectories
                    // returns decides which one that is.
                    if (directories != null && directories.Count() > 0 && !plugin.IsTargetPathDirectory)
                    {
                        tempFolderPath = directories[0];
                    }

                    if (isExtracted)
                    {
                        pluginTmpSourcePath = Path.Combine(tempFolderPath, plugin.PluginVersionPath);
                        // The source lookup is passed Error and the installed lookup 0.0 as the
                        // second argument. A null from either becomes Error, which blocks the
                        // comparison below.
                        pluginAvailableVersion = PluginConfigHelper.GetPluginVersion(pluginTmpSourcePath, InstallFailed) ?? InstallFailed;

                        string installedPluginsVersion = Path.Combine(plugin.TargetPath, plugin.PluginVersionPath);
                        pluginInstalledVersion = PluginConfigHelper.GetPluginVersion(installedPluginsVersion, InitialValue) ?? InstallFailed;

                        // When either version is Error, the version fields and IsUpdateAvailable
                        // keep their old values, so a flag from an earlier check or from the JSON
                        // remains.
                        if (pluginAvailableVersion != InstallFailed && pluginInstalledVersion != InstallFailed)
                        {
                            plugin.PluginInstalledVersion = pluginInstalledVersion;
                            plugin.PluginSourceVersion = pluginAvailableVersion;
                            plugin.IsUpdateAvailable = PluginConfigHelper.IsNewVersionAvailable(pluginAvailableVersion, pluginInstalledVersion, logger);
                        }

                        if (plugin.IsUpdateAvailable)
                        {
                            // The newer source version is stored under PluginId_Version, the same
                            // key shape used in the temp folder name.
                            SaveVersion(plugin.PluginId + "_" + plugin.Version, pluginAvailableVersion);
                        }
                    }

                    // When tempFolderPath was moved to a subfolder, only that subfolder is removed
                    // and the parent temp folder remains.
                    if (fileSystem.Directory.Exists(tempFolderPath))
                    {
                        fileSystem.Directory.Delete(tempFolderPath, true);
                    }

                    // Set even when extraction failed, since reaching this point only means no
                    // exception was thrown.
                    Updated = true;
                }
            }
            catch (Exception e)
            {
                logger.Error("Exception thrown while processing check for plugin update. " + e.ToString());
                Updated = false;
            }

            return Updated;
        }

        /// <summary>
        /// Reruns the full extraction check and returns the flag, ignoring whether the check itself
        /// completed.
        /// </summary>
        public bool CheckForPendingUpdate(Plugin plugin)
        {
            CheckForUpdate(plugin);
            return plugin.IsUpdateAvailable;
        }

        /// <summary>
        /// True when no PLUGIN_CONFIG row exists, or when the given version is newer than the
        /// stored one. False with no repository, an equal or older version, or an exception.
        /// </summary>
        private bool CheckPluginConfigVersion(string configVersion)
        {
            try
            {
                if (pluginConfigVersionRepository != null)
                {
                    var pluginConfigVersion = pluginConfigVersionRepository.FindById("PLUGIN_CONFIG");
                    bool pluginConfigVersionExist = pluginConfigVersion != null;

                    if (!pluginConfigVersionExist || (pluginConfigVersionExist && PluginConfigHelper.IsNewVersionAvailable(configVersion, pluginConfigVersion.Version, logger)))
                    {
                        return true;
                    }

                    return false;
                }

                return false;
            }
            catch (Exception e)
            {
                logger.Error("Exception thrown while processing check plugin config version. " + e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Upserts when a row with this id exists and inserts otherwise. False means no repository
        /// or a logged exception.
        /// </summary>
        private bool SaveVersion(string Id, string Version)
        {
            try
            {
                if (pluginConfigVersionRepository != null)
                {
                    var pluginConfigVersion = pluginConfigVersionRepository.FindById(Id);
                    if (pluginConfigVersion != null)
                        pluginConfigVersionRepository.Upsert(new List<PluginConfigVersion>() { new PluginConfigVersion(Id, Version) });
                    else
                        pluginConfigVersionRepository.Insert(new List<PluginConfigVersion>() { new PluginConfigVersion(Id, Version) });
                    return true;
                }

                return false;
            }
            catch (Exception e)
            {
                logger.Error("Exception thrown while saving plugin version in db. " + e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Returns true even when no row had this id, so true only means the repository was present
        /// and no exception occurred.
        /// </summary>
        public bool DeleteVersion(string Id)
        {
            try
            {
                if (pluginConfigVersionRepository != null)
                {
                    var pluginConfigVersion = pluginConfigVersionRepository.FindById(Id);
                    if (pluginConfigVersion != null)
                    {
                        pluginConfigVersionRepository.Delete(pluginConfigVersion);
                    }
                    return true;
                }

                return false;
            }
            catch (Exception e)
            {
                logger.Error("Exception thrown while delete plugin version from db. " + e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Reads the config only while the cache is empty. A config with no matching plugins is
        /// therefore reread on every call, and a failed read that added nothing is retried. Once
        /// the cache is filled, only plugins flagged IsRegistryKey have their paths refreshed from
        /// the registry.
        /// </summary>
        public PluginCollection GetAllPlugins()
        {
            if (_plugins.Count == 0)
            {
                ReadPluginConfig();
            }
            else
            {
                _plugins.Where(x => x.IsRegistryKey).ForEach(p => PluginConfigHelper.GetPathFromRegistry(p, logger, registryService));
            }

            return _plugins;
        }

        /// <summary>
        /// Deserializes with Newtonsoft into a general token tree and returns it as is. The
        /// contents get no placeholder expansion and no CPU filtering, and exceptions from the path
        /// lookup or the read reach the caller.
        /// </summary>
        public object GetPluginData()
        {
            // Reads the platform config file inside PluginConfigsPath, after placeholder replacement.
            string pluginsJson = fileSystem.File.ReadAllText(GetPluginConfigPath());

            return Newtonsoft.Json.JsonConvert.DeserializeObject<object>(pluginsJson)!;
        }

        /// <summary>
        /// Matches text such as [REGKEY-{A}-{B}] and captures A and B. Both groups are greedy, so
        /// in [REGKEY-{a}-{b}-{c}] the first captures a}-{b and the second c.
        /// </summary>
        public static string regExPattern = @"\[REGKEY-\{(.*)}-\{(.*)}\]";
    }
}
