namespace Quanero.Database.Contracts.Models.Unified;

using Quanero.Database.Contracts.Enums;

/// <summary>
/// Immutable: every property is get-only and set once by the constructor, so changing any field of
/// a font means building a new instance with every argument repeated.
/// </summary>
public class FontMetaData 
{
    /// <summary>
    /// The first eighteen parameters, through ExpiryDate, must always be passed, though ExpiryDate
    /// may be null. The rest are optional and default to empty strings, zero, false or null.
    /// </summary>
    public FontMetaData(string FontSenseId, string FontId, string FontMd5, string FamilyId, string FontName,
        string PsName, string FamilyName, string FontStyle, string FontWeight, string FontWidth, string FontFormat, 
        FontSource Source, DateTime LastUpdated, bool IsPrivateFont, bool IsCustomFont, string StyleId, string Version, 
        DateTime? ExpiryDate, string StyleDisplayName = "", string Foundry = "", bool IsUnavailable = false, IReadOnlyList<string>? Accesses = null,
        bool IsAccessRequested = false, bool Is3pf = false, string PimId = "", int GlyphCount = 0, string MaterialNumber = "",
        string Channel = "", string ActivationState = "", string TypographicSubFamilyName = "", string TypographyFamilyName = "",
        string? VariationIdentifier = null, int? VersionSequence = null, string Variety = "", string UpgradeNote = "", bool IsVariable = false)
    {
        // FontSenseId comes before FontId in the parameter list, and both are strings. Positional
        // callers must follow the parameter order, not the assignment order here, or the two swap
        // without a compile error.
        this.FontId = FontId;
        this.FontSenseId = FontSenseId;
        this.FontMd5 = FontMd5;
        this.FamilyId = FamilyId;
        this.FontName = FontName;
        this.PsName = PsName;
        this.FamilyName = FamilyName;
        this.FontStyle = FontStyle;
        this.FontWeight = FontWeight;
        this.FontWidth = FontWidth;
        this.FontFormat = FontFormat;
        this.Source = Source;
        this.LastUpdated = LastUpdated;
        this.IsPrivateFont = IsPrivateFont;
        this.IsCustomFont = IsCustomFont;
        this.StyleId = StyleId;
        this.Version = Version;
        this.ExpiryDate = ExpiryDate;
        this.StyleDisplayName = StyleDisplayName;
        this.Foundry = Foundry;
        this.IsUnavailable = IsUnavailable;
        // Null becomes an empty array, so Accesses is never null for readers. No other argument is
        // normalised this way.
        this.Accesses = Accesses ?? Array.Empty<string>();
        this.IsAccessRequested = IsAccessRequested;
        this.Is3pf = Is3pf;
        this.PimId = PimId;
        this.GlyphCount = GlyphCount;
        this.MaterialNumber = MaterialNumber;
        this.Channel = Channel;
        this.ActivationState = ActivationState;
        this.TypographicSubFamilyName = TypographicSubFamilyName;
        this.TypographyFamilyName = TypographyFamilyName;
        // When omitted this defaults to null, unlike the string parameters that default to empty,
        // so readers should handle both null and empty.
        this.VariationIdentifier = VariationIdentifier;
        this.VersionSequence = VersionSequence;
        this.Variety = Variety;
        this.UpgradeNote = UpgradeNote;
        this.IsVariable = IsVariable;
    }

    public string FontId { get; }

    public string FontSenseId { get; }

    public string FontMd5 { get; }

    public string FamilyId { get; }

    public string FontName { get; }

    public string PsName { get; }

    public string FamilyName { get; }

    public string FontStyle { get; }

    public string FontWeight { get; }

    public string FontWidth { get; }

    public string FontFormat { get; }

    public FontSource Source { get; }

    public DateTime LastUpdated { get; }

    public bool IsPrivateFont { get; }

    public bool IsCustomFont { get; }

    public string StyleId { get; }

    public string Version { get; }

    public DateTime? ExpiryDate { get; }

    public string StyleDisplayName { get; }

    public string Foundry { get; }

    public bool IsUnavailable { get; }

    public IReadOnlyList<string> Accesses { get; }

    public bool IsAccessRequested { get; }

    public bool Is3pf { get; }

    public string PimId { get; }

    public int GlyphCount { get; }

    public string MaterialNumber { get; }

    // AE channel this font was synced through (e.g., AE-SILVER, AE-GOLD).
    // Empty for direct vendor syncs (WF_CLASSIC, WF_PLUS, WF_PREMIUM).
    // Used to decide font version resolution when same font is available from multiple sources.
    public string Channel { get; }

    // Raw AE-side activation state, e.g. SYNCED, UPDATE_AVAILABLE, PENDING_ACTIVATION.
    public string ActivationState { get; }

    // Advanced typographic Font SubFamily Name (ID16 preferred, else ID4); empty for non-AE records.
    public string TypographicSubFamilyName { get; }

    // Advanced typographic Font Family Name (ID16 preferred, else ID1); empty for non-AE records.
    public string TypographyFamilyName { get; }

    // Opaque version identifier assigned by the upstream source (e.g. AE
    // <version name="…">). Used when the activation payload does not carry a
    // usable version string. Empty for vendor-direct (WF_CLASSIC / WF_PLUS /
    // WF_PREMIUM) records, which do not emit a version name.
    public string? VariationIdentifier { get; }

    // Monotonic integer printed after the last dot in VariationIdentifier.
    // Drives compareVersion in FontLibraryViewModel. Null when the upstream
    // source has no integer sequence (e.g. AE 'var-…' identifiers or
    // free-text versions).
    public int? VersionSequence { get; }

    // Disk-cache variety marker only — not an entitlement check.
    public string Variety { get; }

    public string UpgradeNote { get; }

    public bool IsVariable { get; }
}
