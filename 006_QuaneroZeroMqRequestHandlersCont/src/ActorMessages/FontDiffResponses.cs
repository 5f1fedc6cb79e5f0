using System.Text.Json.Serialization;

namespace Quanero.ZeroMqRequestHandlers.Contracts.ActorMessages;

/// <summary>
/// Response wrapper for fontDiff ZeroMQ API
/// </summary>
public class FontDiffZeroMqResponse
{
    /// <summary>
    /// Success and Message have no JsonPropertyName, so their wire names follow the serializer
    /// settings, unlike the fixed camelCase names below.
    /// </summary>
    public bool Success { get; set; }
    public string Message { get; set; } = string.Empty;
    /// <summary>
    /// Defaults to an empty container, so even a failed response has a pairs list.
    /// </summary>
    public FontDiffData Data { get; set; } = new();
}

/// <summary>
/// Container for diff pair results
/// </summary>
public class FontDiffData
{
    [JsonPropertyName("pairs")]
    public List<FontDiffPairResultItem> Pairs { get; set; } = new();
}

/// <summary>
/// Diff result for a single pair
/// </summary>
public class FontDiffPairResultItem
{
    [JsonPropertyName("fromMd5")]
    public string FromMd5 { get; set; } = string.Empty;

    [JsonPropertyName("toMd5")]
    public string ToMd5 { get; set; } = string.Empty;

    [JsonPropertyName("severity")]
    public string? Severity { get; set; }

    [JsonPropertyName("changes")]
    public List<FontDiffChangeResult> Changes { get; set; } = new();
}

/// <summary>
/// Description of one difference
/// </summary>
public class FontDiffChangeResult
{
    /// <summary>
    /// Field may be null, while ChangeType and Category default to empty strings.
    /// </summary>
    [JsonPropertyName("field")]
    public string? Field { get; set; }

    [JsonPropertyName("changeType")]
    public string ChangeType { get; set; } = string.Empty;

    [JsonPropertyName("category")]
    public string Category { get; set; } = string.Empty;
}
