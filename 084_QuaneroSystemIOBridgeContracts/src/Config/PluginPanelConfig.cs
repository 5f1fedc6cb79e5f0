using System.Text.Json.Serialization;

namespace Quanero.SystemIOBridge.Contracts.Config;

/// <summary>
/// Configuration for a plugin panel registration item.
/// </summary>
public class PluginPanelItem
{
    /// <summary>
    /// Explicit JSON names fix these keys in camelCase, whatever naming policy the serializer uses.
    /// </summary>
    [JsonPropertyName("id")]
    public string Id { get; init; } = "";

    [JsonPropertyName("source")]
    public string? Source { get; init; }

    [JsonPropertyName("sourceSubdir")]
    public string? SourceSubdir { get; init; }

    /// <summary>
    /// Missing keys leave Id and FolderName as empty strings, but Source and SourceSubdir as null.
    /// </summary>
    [JsonPropertyName("folderName")]
    public string FolderName { get; init; } = "";

    [JsonPropertyName("supportedApps")]
    public List<string> SupportedApps { get; init; } = [];
}

/// <summary>
/// Platform-specific configuration for a plugin panel.
/// </summary>
public class PluginPanelPlatformConfig
{
    [JsonPropertyName("destination")]
    public string Destination { get; init; } = "";

    [JsonPropertyName("requiresElevation")]
    public bool RequiresElevation { get; init; }
}
