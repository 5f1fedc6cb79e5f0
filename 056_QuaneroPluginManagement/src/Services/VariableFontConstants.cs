namespace Quanero.PluginManagement.Services;

/// <summary>
/// Variable font axis/format details mirrored downstream so the extension does
/// not need to fetch Element payload or Variation rows eagerly. Format names stay in sync with VariableFontFormats.
/// </summary>
public static class VariableFontConstants
{
    /// <summary>Normalized TN5902 listed axis and value, e.g. "900wght" → ["900", "wght"].</summary>
    public const string Tn5902AxisPattern =
        @"(-?\d+(?:\.\d+)?)(" + AxisTags + @"|[A-Z]{2,4})";

    /// <summary>Known OpenType variation axis tags.</summary>
    public const string AxisTags = "wght|wdth|slnt|opsz|ital|GRAD";

    /// <summary>Supported located/named TN5902 axes plus custom tag names.</summary>
    public const string NamedAxes = @"Weight|Width|Slant|Optical\s*Size";

    /// <summary>All axis names, combining known tags and named axes.</summary>
    public const string AllAxisNames = NamedAxes + @"|" + AxisTags;

    /// <summary>Named axis prefix form: "Weight-650", "Width-75", "Optical Size-12".</summary>
    public const string NamedAxisValuePattern =
        @"(" + AllAxisNames + @")[-](-?\d+(?:\.\d+)?)";

    /// <summary>
    /// Returns true if the format value identifies a variable font.
    /// </summary>
    public static bool IsVariableFontFormat(string? format) =>
        !string.IsNullOrEmpty(format) && VariableFontFormats.Contains(format);

    /// <summary>
    /// Variable font format values emitted by font metadata: OpenType CFF/TT Variations.
    /// </summary>
    public static readonly IReadOnlySet<string> VariableFontFormats =
        new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "OT-CFF2",
            "OT-TTFV",
            "OT-CFFV"
        };
}
