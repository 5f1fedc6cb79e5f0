/*
 * Carries one plugin's reported status, host details, display strings and version information as
 * read-only properties that the constructor sets once. IsNative is derived from PluginType rather
 * than stored, and HostStatus has no constructor argument.
 */
namespace Quanero.Plugin.Core
{
    public struct PluginStatusResponse
    {
        public string HostId { get; }
        public string? PluginId { get; }
        public string Status { get; }
        public string HostName { get; }
        public string Type { get; }
        public string? PluginType { get; }
        /// <summary>
        /// The comparison is case-sensitive, so only the exact string "NATIVE" counts; a null
        /// PluginType gives false.
        /// </summary>
        public bool IsNative => PluginType == "NATIVE";
        public bool LegacyPlugin { get; }
        public bool IsUpdateAvailable { get; }
        public bool IsAutoActivationSupported { get; }
        public bool IsAutoActivationEnabled { get; }
        public string HostVersion { get; }
        public string? DisplayName { get; }
        public string? AppDisplayName { get; }
        public string? PluginIcon { get; }
        public string? HostStatus { get; }
        public string? UpdateStatus { get; }
        public string? SourceVersion { get; }
        public string? InstalledVersion { get; }

        /// <summary>
        /// appDisplayName comes before displayName in the argument list, the reverse of the
        /// property order, so positional callers must keep this order.
        /// </summary>
        public PluginStatusResponse(string hostId, string? pluginId, string status, string hostName, string type, string? pluginType, bool legacyPlugin, bool isUpdateAvailable, bool isAutoActivationSupported, bool isAutoActivationEnabled, string hostVersion, string appDisplayName,
                                    string? displayName, string? pluginIcon, string? updateStatus, string? sourceVersion, string? installedVersion)
        {
            // HostStatus has neither a setter nor an argument, so it is null on every response.
            HostStatus = null;
            HostId = hostId;
            PluginId = pluginId;
            Status = status;
            HostName = hostName;
            Type = type;
            PluginType = pluginType;
            LegacyPlugin = legacyPlugin;
            IsUpdateAvailable = isUpdateAvailable;
            IsAutoActivationSupported = isAutoActivationSupported;
            IsAutoActivationEnabled = isAutoActivationEnabled;
            HostVersion = hostVersion;
            DisplayName = displayName;
            AppDisplayName = appDisplayName;
            PluginIcon = pluginIcon;
            UpdateStatus = updateStatus;
            SourceVersion = sourceVersion;
            InstalledVersion = installedVersion;
        }
    }
}
