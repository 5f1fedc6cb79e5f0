using System.Text.Json.Serialization;

namespace Quanero.ZeroMqRequestHandlers.Contracts.ActorMessages;

/// <summary>
/// A single pair of MD5 hashes to compare
/// </summary>
public class FontDiffMd5Pair
{
    /// <summary>
    /// The explicit camelCase names keep the wire format fixed whatever naming policy the
    /// serializer uses.
    /// </summary>
    [JsonPropertyName("fromMd5")]
    public string FromMd5 { get; set; } = string.Empty;

    [JsonPropertyName("toMd5")]
    public string ToMd5 { get; set; } = string.Empty;
}

/// <summary>
/// Request data for the fontDiff ZeroMQ API
/// </summary>
public class FontDiffRequestData
{
    /// <summary>
    /// Defaults to an empty list when "pairs" is missing from the JSON.
    /// </summary>
    [JsonPropertyName("pairs")]
    public List<FontDiffMd5Pair> Pairs { get; set; } = new();
}
