/*
 * Holds one plugin entry from the config JSON plus state computed at run time. The JSON names
 * match the property names, and several path fields are rewritten in place after loading.
 */
using System.Text.Json.Serialization;

namespace Quanero.Plugin.Core
{
   public class Plugin
    {
        [JsonPropertyName("HostId")] public string HostId { get; set; }
        [JsonPropertyName("HostName")] public string HostName { get; set; }
        [JsonPropertyName("PluginId")] public string PluginId { get; set; }
        [JsonPropertyName("PluginName")] public string PluginName { get; set; }
        [JsonPropertyName("DisplayName")] public string DisplayName { get; set; }
        [JsonPropertyName("AppDisplayName")] public string AppDisplayName { get; set; }
        [JsonPropertyName("PluginType")] public string PluginType { get; set; }
        [JsonPropertyName("UseMFEP")] public bool UseMFEP { get; set; }
        /// <summary>
        /// Compared with DecompressorMethod.EXTRACTZIP when checking for updates.
        /// </summary>
        [JsonPropertyName("DecompressorMethod")] public string? DecompressorMethod { get; set; }
        [JsonPropertyName("Type")] public string Type { get; set; }
        /// <summary>
        /// Null means the entry applies to every CPU architecture. Otherwise the entry is kept only
        /// when the list holds the current architecture's name.
        /// </summary>
        [JsonPropertyName("CPUArchs")] public IList<string> CPUArchs { get; set; }
        [JsonPropertyName("LegacyPlugin")] public bool LegacyPlugin { get; set; }
        [JsonPropertyName("IsUpdateAvailable")] public bool IsUpdateAvailable { get; set; }
        [JsonPropertyName("IsAutoActivationSupported")] public bool IsAutoActivationSupported { get; set; }
        [JsonPropertyName("IsAutoActivationEnabled")] public bool IsAutoActivationEnabled { get; set; }
        [JsonPropertyName("SourcePath")] public string SourcePath { get; set; }
        [JsonPropertyName("TargetPath")] public string TargetPath { get; set; }
        [JsonPropertyName("PluginVersionPath")] public string PluginVersionPath { get; set; }
        [JsonPropertyName("AppPath")] public string AppPath { get; set; }
        [JsonPropertyName("PluginIcon")] public string PluginIcon { get; set; }
        [JsonPropertyName("Version")] public string Version { get; set; }
        [JsonPropertyName("MajorVersion")] public string MajorVersion { get; set; }
        [JsonPropertyName("AppName")] public string AppName { get; set; } = string.Empty;
        [JsonPropertyName("Prerequisites")] public List<Prerequisite> Prerequisites { get; set; }
        [JsonPropertyName("IsAppPathDirectory")] public bool IsAppPathDirectory { get; set; }
        /// <summary>
        /// A case-sensitive comparison with the shared NATIVE value.
        /// </summary>
        public bool IsNative => PluginType == Constants.NATIVE_PLUGIN;
        /// <summary>
        /// These setters are internal, so System.Text.Json does not fill them from JSON; only code
        /// in this assembly can set them.
        /// </summary>
        public bool IsInstalled { get; internal set; }
        public bool IsEnabled { get; internal set; }
        public bool IsUpdated { get; internal set; }
        public bool IsHostAppInstalled { get; internal set; }
        /// <summary>
        /// Recomputed from whether TargetPath ends in a slash or backslash when the config is read,
        /// replacing any value from the JSON.
        /// </summary>
        public bool IsTargetPathDirectory { get; set; }
        public bool IsRegistryPath { get; internal set; }
        public bool IsRegistryKey { get; internal set; }
        public string RegistryPath { get; internal set; }
        /// <summary>
        /// Defaults to true when the JSON omits the key.
        /// </summary>
        [JsonPropertyName("IsSupported")] public bool IsSupported { get; set; } = true;
        /// <summary>
        /// Kept out of JSON. The update check fills these only when it has read both the source
        /// version and the installed version.
        /// </summary>
        [JsonIgnore] public string PluginSourceVersion { get; set; } = string.Empty;
        [JsonIgnore] public string PluginInstalledVersion { get; set; } = string.Empty;
    }
}
