/*
 * Describes one font as an immutable record with three required strings, serialized by
 * System.Text.Json under the names in its attributes.
 */
using System.Text.Json.Serialization;

namespace Quanero.Analytics.Contracts.Models;
public sealed record FontInfo
{
    [JsonPropertyName("fontFamily")]
    public required string FontFamily { get; init; }

    [JsonPropertyName("fontID")]
    public required string FontID { get; init; }

    [JsonPropertyName("postScriptNames")]
    public required string PostScriptNames { get; init; }
}
