/*
 * Holds one font's metadata as immutable values filled only through the constructor.
 * FontManagerWin and InstalledFontsHelper deserialize the core listing's JSON into it with
 * Newtonsoft.Json, which binds JSON fields to the constructor parameters by name. Path is matched
 * against requested and stored paths, Source is filtered by value, and State is compared with the
 * stored state.
 */
namespace Quanero.FontIO.Core.Model;

/// <summary>
///     This classes maintains different font metadata read from system or from user as cached data after last sync.
/// </summary>
public class LocalFontMetadata
{
    public string Path { get; }
    public string FontName { get; }
    public string PsName { get; }
    public string FamilyName { get; }
    public string Languages { get; }
    public int StyleIndex { get; }
    public string Style { get; }
    public string Width { get; }
    public string Weight { get; }
    public string FontFormat { get; }
    public string Source { get; }
    public string FamilyId { get; }
    public string State { get; }

    public LocalFontMetadata(string path, string fontName, string psName, string familyName, string languages,
        int styleIndex, string style, string width, string weight, string fontFormat, string source,
        string familyId, string state)
    {
        Path = path;
        FontName = fontName;
        PsName = psName;
        FamilyName = familyName;
        Languages = languages;
        StyleIndex = styleIndex;
        Style = style;
        Width = width;
        Weight = weight;
        FontFormat = fontFormat;
        Source = source;
        FamilyId = familyId;
        State = state;
    }
}
