namespace Quanero.PluginManagement.Contracts.Models;

/// <summary>
/// One document font as the plug-in pipeline carries it: the names the plug-in or slug/XMP data
/// report, enriched with catalogue metadata and, once known, the local activation record.
/// Read from the helper service's slug JSON (case-insensitive names).
/// </summary>
public sealed class InternalFontData
{
    public string? PostScriptName { get; set; }
    public string? OriginalPsName { get; set; }
    public string? Family { get; set; }
    public string? Face { get; set; }
    public string? FontKind { get; set; }
    public string? Foundry { get; set; }
    public string? Version { get; set; }
    public string? Checksum { get; set; }
    public string? Kind { get; set; }
    public string? FontSenseId { get; set; }
    public string? OutlineFileSize { get; set; }
    public string? OutlineFileName { get; set; }
    public string? Md5 { get; set; }
    public string? ProjectId { get; set; }
    public string? FontType { get; set; }
    public DateTime? ExpiryDate { get; set; }
    public string? Source { get; set; }
    public string? FamilyId { get; set; }
    public string? StyleId { get; set; }
    public List<string>? Accesses { get; set; }
    public string? AdobeXMPFontDataComposite { get; set; }
    public string? AdobeXMPFontDataFace { get; set; }
    public string? AdobeXMPFontDataFamily { get; set; }
    public string? AdobeXMPFontDataType { get; set; }
    public string? AdobeXMPFontDataVersionString { get; set; }
    public string? AdobeXMPFontDataFontFileName { get; set; }
    public string? MetadataFontName { get; set; }
    public bool IsVariable { get; set; }
    public bool IsUnavailable { get; set; }
    public bool IsAccessRequested { get; set; }
    public bool? Is3pf { get; set; }
    public string? CustomerId { get; set; }
    public string? PimId { get; set; }
    public int? GlyphCount { get; set; }
    public string? Variety { get; set; }
    public string? UpgradeNote { get; set; }
    public string? MaterialNumber { get; set; }
    public string? Channel { get; set; }
    public string? ActivationStateFromGraph { get; set; }
    public string? TypographicSubFamilyName { get; set; }
    public string? TypographyFamilyName { get; set; }
    public string? VariationIdentifier { get; set; }
    public int? VersionSequence { get; set; }
    public string? VariationRecordId { get; set; }
    /// <summary>True when the slug entry already names the style, so StyleId is written back.</summary>
    public bool SlugIncludesStyleId { get; set; }
    public string? ActivationType { get; set; }
    public string? FontFilePath { get; set; }
    public string? ActivationScope { get; set; }
    public string? ActivationId { get; set; }
}
