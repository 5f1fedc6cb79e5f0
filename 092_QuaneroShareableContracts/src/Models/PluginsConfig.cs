/*
 * Maps a plugins JSON document onto init-only classes through System.Text.Json property names. The
 * root holds a version, the global settings, optional panels and a list of apps, and the apps and
 * panels each carry optional mac and win sections. Non-nullable strings and lists default to empty
 * values, so a missing JSON member gives an empty value instead of null. Nullable members stay
 * null when absent, so callers must check them before use.
 */
using System.Text.Json.Serialization;

namespace Quanero.Shareable.Contracts.Models;

public sealed class PluginsConfig
{
    [JsonPropertyName("version")] public string Version { get; init; } = "";
    [JsonPropertyName("config")] public PluginsGlobalConfig Config { get; init; } = new();
    [JsonPropertyName("panels")] public PluginPanelsConfig? Panels { get; init; }
    [JsonPropertyName("apps")] public List<PluginApp> Apps { get; init; } = new();
}

public sealed class PluginsGlobalConfig
{
    /// <summary>
    /// Expects JSON numbers; when the member is absent this is an empty list, not null.
    /// </summary>
    [JsonPropertyName("supportedVersions")] public List<int> SupportedVersions { get; init; } = new();
    [JsonPropertyName("pluginPrefix")] public string PluginPrefix { get; init; } = "";
    /// <summary>
    /// Null when the JSON has no platformDefaults member.
    /// </summary>
    [JsonPropertyName("platformDefaults")] public PluginPlatformDefaults? PlatformDefaults { get; init; }
}

public sealed class PluginPlatformDefaults
{
    [JsonPropertyName("mac")] public PluginPlatformDefault? Mac { get; init; }
    [JsonPropertyName("win")] public PluginPlatformDefault? Win { get; init; }
}

public sealed class PluginPlatformDefault
{
    [JsonPropertyName("appPathPattern")] public string AppPathPattern { get; init; } = "";
    [JsonPropertyName("executablePattern")] public string ExecutablePattern { get; init; } = "";
    /// <summary>
    /// Nullable, unlike the other patterns here, so a missing suffix stays distinguishable from an
    /// empty one.
    /// </summary>
    [JsonPropertyName("defaultPluginSuffix")] public string? DefaultPluginSuffix { get; init; }
    [JsonPropertyName("pluginSubfolderDefault")] public string PluginSubfolderDefault { get; init; } = "";
}

public sealed class PluginApp
{
    [JsonPropertyName("id")] public string Id { get; init; } = "";
    [JsonPropertyName("name")] public string Name { get; init; } = "";
    [JsonPropertyName("shortCode")] public string ShortCode { get; init; } = "";
    [JsonPropertyName("displayName")] public string DisplayName { get; init; } = "";
    /// <summary>
    /// Either platform section may be null, so an app can be described for only one platform.
    /// </summary>
    [JsonPropertyName("mac")] public PluginAppPlatformConfig? Mac { get; init; }
    [JsonPropertyName("win")] public PluginAppPlatformConfig? Win { get; init; }
}

public sealed class PluginAppPlatformConfig
{
    [JsonPropertyName("executable")] public string Executable { get; init; } = "";
    [JsonPropertyName("pluginSubfolder")] public string PluginSubfolder { get; init; } = "";
    [JsonPropertyName("pluginExtension")] public string PluginExtension { get; init; } = "";
    /// <summary>
    /// Null when absent, which keeps it apart from a suffix that was given as an empty string.
    /// </summary>
    [JsonPropertyName("pluginSuffix")] public string? PluginSuffix { get; init; }
    [JsonPropertyName("processName")] public string ProcessName { get; init; } = "";
    /// <summary>
    /// Reads as false when hasResourcesFolder is missing, because that is the bool default.
    /// </summary>
    [JsonPropertyName("hasResourcesFolder")] public bool HasResourcesFolder { get; init; }
}

public sealed class PluginPanelsConfig
{
    /// <summary>
    /// Empty list rather than null when the panels object has no items member.
    /// </summary>
    [JsonPropertyName("items")] public List<PluginPanelItem> Items { get; init; } = new();
    [JsonPropertyName("mac")] public PluginPanelPlatformConfig? Mac { get; init; }
    [JsonPropertyName("win")] public PluginPanelPlatformConfig? Win { get; init; }
}

public sealed class PluginPanelItem
{
    [JsonPropertyName("id")] public string Id { get; init; } = "";
    [JsonPropertyName("folderName")] public string FolderName { get; init; } = "";
    [JsonPropertyName("supportedApps")] public List<string> SupportedApps { get; init; } = new();
}
