using System.Collections.Generic;

namespace Quanero.Sharable.Common.DataModal.Database;

/// <summary>
/// One font file installed on this machine, as the installed-fonts table keeps it.
/// </summary>
public class InstalledFontInfos
{
    /// <summary>
    /// Values are stored as given, with nothing checked or trimmed, so null strings stay null.
    /// </summary>
    public InstalledFontInfos(string id, string fontPsName, string fontName, string familyName, string familyId,
        string source, string languages, string fontFormat, string fontWeight, string fontWidth, string fontStyle,
        string fontPath, string fontMd5, int styleIndex, string tag, string visualProperty, string state)
    {
        Id = id;
        FontPsName = fontPsName;
        FontName = fontName;
        FamilyName = familyName;
        FamilyId = familyId;
        Source = source;
        Languages = languages;
        FontFormat = fontFormat;
        FontWeight = fontWeight;
        FontWidth = fontWidth;
        FontStyle = fontStyle;
        FontPath = fontPath;
        FontMd5 = fontMd5;
        StyleIndex = styleIndex;
        Tag = tag;
        VisualProperty = visualProperty;
        State = state;
    }

    /// <summary>
    /// Every property is read-only and set once by the constructor.
    /// </summary>
    public string Id { get; }
    public string FontPsName { get; }
    public string FontName { get; }
    public string FamilyName { get; }
    public string FamilyId { get; }
    public string Source { get; }
    public string Languages { get; }
    public string FontFormat { get; }
    public string FontWeight { get; }
    public string FontWidth { get; }
    public string FontStyle { get; }
    public string FontPath { get; }
    public string FontMd5 { get; }
    /// <summary>
    /// StyleIndex is the only number; weight, width and style are kept as text.
    /// </summary>
    public int StyleIndex { get; }
    public string Tag { get; }
    public string VisualProperty { get; }
    public string State { get; }
}

/// <summary>
/// One page of installed fonts; PageNo counts from 1.
/// </summary>
public class InstalledFontPaginationResult
{
    /// <summary>
    /// Values are stored as given. PageNo, TotalCount and IsNextPageAvailable are not checked
    /// against each other or against the list.
    /// </summary>
    public InstalledFontPaginationResult(IList<InstalledFontInfos> installedFontInfos, int totalCount, int pageNo, bool isNextPageAvailable)
    {
        InstalledFontInfos = installedFontInfos;
        TotalCount = totalCount;
        PageNo = pageNo;
        IsNextPageAvailable = isNextPageAvailable;
    }

    public IList<InstalledFontInfos> InstalledFontInfos { get; }
    public int TotalCount { get; }
    public int PageNo { get; }
    public bool IsNextPageAvailable { get; }
}
