/*
 * Immutable snapshot of a font installed on the machine: its identity (id, MD5, PsName), the file
 * it lives in, its naming and style attributes, and its origin. The constructor copies each
 * argument into a get-only property, so an instance never changes once created. The last six
 * parameters are optional. Omitted ones become empty strings, zero glyphs and a non-variable font.
 */
namespace Quanero.Database.Contracts.Models.Unified;

using Quanero.Database.Contracts.Enums;

public class InstalledFontsMetaData
{
    public InstalledFontsMetaData(
        string fontId,
        string fontMd5,
        string activationId,
        string fontPath,
        string psName,
        string fontName,
        string familyName,
        string familyId,
        string fontStyle,
        string width,
        string weight,
        string format,
        int styleIndex,
        FontSource source,
        FontProvider provider,
        string languages,
        bool isCollectionFont,
        DateTime lastUpdated,
        string copyright = "",
        string manufacturer = "",
        string designer = "",
        string version = "",
        int glyphCount = 0,
        bool isVariable = false)
    {
        // Arguments are stored without null checks or trimming. A caller passing null for a string
        // gets null back from the matching property.
        FontId = fontId;
        FontMd5 = fontMd5;
        ActivationId = activationId;
        FontPath = fontPath;
        PsName = psName;
        FontName = fontName;
        FamilyName = familyName;
        FamilyId = familyId;
        FontStyle = fontStyle;
        // Width, weight and format are kept as strings, not numbers or enums, so any comparison of
        // them is textual.
        Width = width;
        Weight = weight;
        Format = format;
        // StyleIndex is stored beside IsCollectionFont and FontPath. It is a plain int with no
        // range check here.
        StyleIndex = styleIndex;
        Source = source;
        Provider = provider;
        Languages = languages;
        IsCollectionFont = isCollectionFont;
        LastUpdated = lastUpdated;
        // The optional descriptive fields default to empty strings rather than null when callers
        // leave them out.
        Copyright = copyright;
        Manufacturer = manufacturer;
        Designer = designer;
        Version = version;
        // An omitted glyphCount gives 0, the same value a font reported with no glyphs would
        // carry.
        GlyphCount = glyphCount;
        IsVariable = isVariable;
    }

    public string FontId { get; }

    public string FontMd5 { get; }

    public string ActivationId { get; }

    public string FontPath { get; }

    public string PsName { get; }

    public string FontName { get; }

    public string FamilyName { get; }

    public string FamilyId { get; }

    public string FontStyle { get; }

    public string Width { get; }

    public string Weight { get; }

    public string Format { get; }

    public int StyleIndex { get; }

    public FontSource Source { get; }

    /// <summary>
    /// Distribution channel through which the font was synced
    /// (WF_CLASSIC, WF_PLUS, WF_PREMIUM, MT_STANDARD, AE_CONTENT, or empty).
    /// </summary>
    public FontProvider Provider { get; }

    /// <summary>
    /// Comma-separated languages supported by the font (e.g. "en,ru,de").
    /// </summary>
    public string Languages { get; }

    /// <summary>
    /// Indicates whether the font file contains multiple typefaces (e.g. TrueType collections).
    /// </summary>
    public bool IsCollectionFont { get; }

    /// <summary>
    /// Timestamp of the last activation or sync. ModifiedAt on entity.
    /// </summary>
    public DateTime LastUpdated { get; }
    /// <summary>
    /// These optional properties have no summaries of their own. They simply return the
    /// constructor's trailing arguments.
    /// </summary>
    public string Copyright { get; }
    public string Manufacturer { get; }
    public string Designer { get; }
    public string Version { get; }
    public int GlyphCount { get; }
    public bool IsVariable { get; }
}
