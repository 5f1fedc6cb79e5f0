/*
 * Defines the shape of a JSON plugin configuration read with System.Text.Json, with each property
 * bound to a camelCase key by JsonPropertyName. The root groups metadata, a string-keyed map of
 * sources, a list of apps and panel settings. Lists, dictionaries and nested objects start as
 * empty instances, so a document that leaves out those keys still yields non-null values.
 * Per-platform blocks ("mac", "win") stay nullable and are null when absent. All properties are
 * init-only, so values are fixed once deserialization or an object initializer finishes.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Quanero.SystemIOBridge.Contracts.Config;

public class PluginConfig
{
    [JsonPropertyName("config")]
    public PluginConfigMetadata Config { get; init; } = new();

    [JsonPropertyName("sources")]
    public Dictionary<string, PluginSourceConfig> Sources { get; init; } = new();

    [JsonPropertyName("apps")]
    public List<PluginAppConfig> Apps { get; init; } = new();

    [JsonPropertyName("panels")]
    public PluginPanelsConfig Panels { get; init; } = new();
}

public class PluginConfigMetadata
{
    /// <summary>
    /// Stays an empty list when the key is missing, so callers can iterate it without a null check.
    /// </summary>
    [JsonPropertyName("supportedVersions")]
    public List<int> SupportedVersions { get; init; } = new();

    [JsonPropertyName("pluginPrefix")]
    public string PluginPrefix { get; init; } = "NextGenFontManagement";

    [JsonPropertyName("defaultSource")]
    public string DefaultSource { get; init; } = "local";

    [JsonPropertyName("platformDefaults")]
    public Dictionary<string, PluginPlatformDefaults> PlatformDefaults { get; init; } = new();
}

public class PluginPlatformDefaults
{
    [JsonPropertyName("appBaseDir")]
    public string AppBaseDir { get; init; } = "";

    [JsonPropertyName("appPathPattern")]
    public string AppPathPattern { get; init; } = "";

    [JsonPropertyName("pluginSubfolderDefault")]
    public string PluginSubfolderDefault { get; init; } = "";
}

public class PluginAppConfig
{
    [JsonPropertyName("id")]
    public string Id { get; init; } = "";

    [JsonPropertyName("name")]
    public string Name { get; init; } = "";

    [JsonPropertyName("shortCode")]
    public string ShortCode { get; init; } = "";

    /// <summary>
    /// Unlike the other strings here, this one has no default and is null when the key is missing.
    /// </summary>
    [JsonPropertyName("source")]
    public string? Source { get; init; }

    /// <summary>
    /// Both flags are false when their keys are missing.
    /// </summary>
    [JsonPropertyName("requiresElevation")]
    public bool RequiresElevation { get; init; }

    [JsonPropertyName("isVirtualPlugin")]
    public bool IsVirtualPlugin { get; init; }

    /// <summary>
    /// Null when the app has no block for that platform.
    /// </summary>
    [JsonPropertyName("mac")]
    public PluginPlatformAppConfig? Mac { get; init; }

    [JsonPropertyName("win")]
    public PluginPlatformAppConfig? Win { get; init; }
}

public class PluginPlatformAppConfig
{
    [JsonPropertyName("appPath")]
    public string? AppPath { get; init; }

    [JsonPropertyName("pluginExtension")]
    public string? PluginExtension { get; init; }

    [JsonPropertyName("pluginSubfolder")]
    public string? PluginSubfolder { get; init; }

    [JsonPropertyName("pluginSuffix")]
    public string? PluginSuffix { get; init; }

    [JsonPropertyName("hasResourcesFolder")]
    public bool HasResourcesFolder { get; init; }
}

public class PluginSourceConfig
{
    [JsonPropertyName("type")]
    public string Type { get; init; } = "filesystem";

    /// <summary>
    /// A nested map keyed twice by string whose inner values may be null; the whole map is null
    /// when the key is missing.
    /// </summary>
    [JsonPropertyName("config")]
    public Dictionary<string, Dictionary<string, string?>>? Config { get; init; }
}

public class PluginPanelsConfig
{
    [JsonPropertyName("mac")]
    public PluginPanelPlatformConfig? Mac { get; init; }

    [JsonPropertyName("win")]
    public PluginPanelPlatformConfig? Win { get; init; }

    /// <summary>
    /// Empty list by default, even when both platform blocks are null.
    /// </summary>
    [JsonPropertyName("items")]
    public List<PluginPanelItem> Items { get; init; } = new();
}
