namespace Quanero.GraphQLClient.Contracts.Inputs;

/// <summary>
/// Variations to look up by MD5 (GetFontMetaData) or by PostScript name (GetFontMetaDataByPsNames).
/// </summary>
public class VariationsInput
{
    public VariationsInput()
    {
    }

    /// <summary>
    /// Overload resolution decides which list a call fills. A call with one bool, or none, lands
    /// here. A call with two bools lands on the PostScript-name overload below.
    /// </summary>
    public VariationsInput(IList<string> md5s, bool allVersions = false)
    {
        Md5s = md5s;
        PsNames = md5s;
        AllVersions = allVersions;
    }

    public VariationsInput(IList<string> psNames, bool expandMarketingFamilies, bool expandLicenses)
    {
        Md5s = psNames;
        PsNames = psNames;
        ExpandMarketingFamilies = expandMarketingFamilies;
        ExpandLicenses = expandLicenses;
    }

    /// <summary>
    /// Both lists start empty, so an instance built with the parameterless constructor never has a
    /// null list.
    /// </summary>
    public IList<string> Md5s { get; set; } = new List<string>();

    public IList<string> PsNames { get; set; } = new List<string>();

    /// <summary>
    /// Nullable, so the parameterless constructor leaves it unset. The MD5 constructor always
    /// assigns it, false unless given.
    /// </summary>
    public bool? AllVersions { get; set; }

    public bool ExpandMarketingFamilies { get; set; }

    public bool ExpandLicenses { get; set; }
}

public class SimilarFontsInput
{
    public string Md5 { get; set; } = string.Empty;

    public int Skip { get; set; }

    public int Limit { get; set; }
}

public class FontAccessRequestInput
{
    public IList<string> StyleIds { get; set; } = new List<string>();
}

public class FontDifferenceMd5Pair
{
    public FontDifferenceMd5Pair()
    {
    }

    /// <summary>
    /// No null check: passing null replaces the empty-string defaults with null.
    /// </summary>
    public FontDifferenceMd5Pair(string fromMd5, string toMd5)
    {
        FromMd5 = fromMd5;
        ToMd5 = toMd5;
    }

    public string FromMd5 { get; set; } = string.Empty;

    public string ToMd5 { get; set; } = string.Empty;
}

public class FontDifferenceInput
{
    public IList<FontDifferenceMd5Pair> Pairs { get; set; } = new List<FontDifferenceMd5Pair>();
}

public record DocumentMetadataInput(string FileIdentifier);

public record SaveDocumentMetadataFontInput(
    string PsName,
    string Md5,
    string? FamilyName,
    string? FontSenseId,
    string? Format,
    string? Version,
    bool? Is3pf,
    string? CustomerId,
    string? StyleId);

public class SaveDocumentMetadataInput
{
    public SaveDocumentMetadataInput(
        string fileIdentifier,
        IReadOnlyList<SaveDocumentMetadataFontInput> fonts,
        string type,
        string version,
        string? documentProjectId)
    {
        FileIdentifier = fileIdentifier;
        // The list is stored as passed, with no copy and no null check.
        FontsInfo = fonts;
        Type = type;
        Version = version;
        DocumentProjectId = documentProjectId;
    }

    public string FileIdentifier { get; }

    public IReadOnlyList<SaveDocumentMetadataFontInput> FontsInfo { get; }

    public string Type { get; }

    public string Version { get; }

    public string? DocumentProjectId { get; }
}
