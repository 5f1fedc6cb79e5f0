using System.Text.Json.Serialization;

namespace Quanero.PluginManagement.Contracts.Models;

/// <summary>
/// Wrapper for slug Adobe features API response ({ "data": [ ... ] })
/// </summary>
public sealed class SlugDataWrapper
{
    /// <summary>
    /// List of InternalFontData returned by the Adobe features slug API
    /// </summary>
    [JsonPropertyName("data")]
    public List<InternalFontData> Data { get; set; }
}
