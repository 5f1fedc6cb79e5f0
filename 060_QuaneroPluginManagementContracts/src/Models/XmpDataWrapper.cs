using System.Text.Json.Serialization;

namespace Quanero.PluginManagement.Contracts.Models;

/// <summary>
/// Wrapper for XMP API response
/// </summary>
public sealed class XmpDataWrapper
{
    /// <summary>
    /// List of XMP font data entries
    /// </summary>
    [JsonPropertyName("data")]
    public List<XmpFontData> Data { get; set; }
}
