using System.Text.Json.Serialization;

namespace Quanero.PluginManagement.Contracts.Models;

/// <summary>
/// Represents a single font entry from XMP API response
/// </summary>
public sealed class XmpFontData
{
    /// <summary>
    /// Gets or sets the PostScript name of the font
    /// </summary>
    [JsonPropertyName("postScriptName")]
    public string PostScriptName { get; set; }

    /// <summary>
    /// Gets or sets the composite font data
    /// </summary>
    [JsonPropertyName("adobeXMPFontDataComposite")]
    public string AdobeXMPFontDataComposite { get; set; }

    /// <summary>
    /// Gets or sets the face font data
    /// </summary>
    [JsonPropertyName("adobeXMPFontDataFace")]
    public string AdobeXMPFontDataFace { get; set; }

    /// <summary>
    /// Gets or sets the family font data
    /// </summary>
    [JsonPropertyName("adobeXMPFontDataFamily")]
    public string AdobeXMPFontDataFamily { get; set; }

    /// <summary>
    /// Gets or sets the font type
    /// </summary>
    [JsonPropertyName("adobeXMPFontDataType")]
    public string AdobeXMPFontDataType { get; set; }

    /// <summary>
    /// Gets or sets the version string
    /// </summary>
    [JsonPropertyName("adobeXMPFontDataVersionString")]
    public string AdobeXMPFontDataVersionString { get; set; }

    /// <summary>
    /// Gets or sets the font file name
    /// </summary>
    [JsonPropertyName("adobeXMPFontDataFontFileName")]
    public string AdobeXMPFontDataFontFileName { get; set; }
}
