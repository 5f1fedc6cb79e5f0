using Quanero.GraphQLClient.Contracts.Models;
using Quanero.PluginManagement.Contracts.Enums;

namespace Quanero.PluginManagement.Contracts.Models;

/// <summary>
/// One font as sent back to the plug-in.
/// </summary>
public sealed class FontItem
{
    public string PostScriptName { get; set; } = string.Empty;
    public string? OriginalPsName { get; set; }
    public string DisplayName { get; set; } = string.Empty;
    public string Family { get; set; } = string.Empty;
    public string Face { get; set; } = string.Empty;
    public string Foundry { get; set; } = string.Empty;
    public string Version { get; set; } = string.Empty;
    public string Checksum { get; set; } = string.Empty;
    public string FontSenseId { get; set; } = string.Empty;
    public string Md5 { get; set; } = string.Empty;
    public string ProjectId { get; set; } = string.Empty;
    public string FontType { get; set; } = string.Empty;
    public DateTime? ExpiryDate { get; set; }
    public string Source { get; set; } = string.Empty;
    public string FamilyId { get; set; } = string.Empty;
    public string StyleId { get; set; } = string.Empty;
    public bool IsUnavailable { get; set; }
    public string PimId { get; set; } = string.Empty;
    public int GlyphCount { get; set; }
    public string Variety { get; set; } = string.Empty;
    public string UpgradeNote { get; set; } = string.Empty;
    public string MaterialNumber { get; set; } = string.Empty;
    public string Channel { get; set; } = string.Empty;
    public string ActivationStateFromGraph { get; set; } = string.Empty;
    public string TypographicSubFamilyName { get; set; } = string.Empty;
    public string TypographyFamilyName { get; set; } = string.Empty;
    public string? VariationIdentifier { get; set; }
    public int? VersionSequence { get; set; }
    public string VariationRecordId { get; set; } = string.Empty;
    public List<string> Accesses { get; set; } = [];
    public bool IsAccessRequested { get; set; }
    public bool Is3pf { get; set; }
    public bool IsVariable { get; set; }
    public string? Status { get; set; }

    /// <summary>Shallow copy with its own Accesses list.</summary>
    public FontItem Clone()
    {
        // MemberwiseClone copies every field as is. Strings and DateTime? values can be shared,
        // but the Accesses list reference would point both objects at one list.
        var copy = (FontItem)MemberwiseClone();
        // The copy gets a new list with the same strings, so adding or removing an access on
        // either object leaves the other unchanged.
        copy.Accesses = [.. Accesses];
        return copy;
    }
}

/// <summary>
/// One font category of a plug-in response: its fonts, their count, and whether it is still
/// pending or failed.
/// </summary>
public sealed class FontInfo
{
    public FontInfo()
    {
    }

    /// <summary>
    /// Count is taken once here. Later changes to Data do not update it, so whoever changes Data
    /// must also set Count.
    /// </summary>
    public FontInfo(List<FontItem> data)
    {
        Data = data;
        Count = data.Count;
    }

    /// <summary>
    /// The parameterless constructor, and Empty(), report a finished category unless Status is set
    /// otherwise.
    /// </summary>
    public string Status { get; set; } = "Completed";
    public int Count { get; set; }
    public List<FontItem> Data { get; set; } = [];
    public FontCategoryErrorCode? Error { get; set; }

    /// <summary>
    /// Empty and Pending both have Count 0 and no data. Only Status ("Completed" or "Pending")
    /// tells them apart.
    /// </summary>
    public static FontInfo Empty() => new([]);
    public static FontInfo Pending() => new() { Status = "Pending" };
    /// <summary>
    /// An error category also has Count 0 and an empty Data list. Error is set only here.
    /// </summary>
    public static FontInfo WithError(FontCategoryErrorCode errorCode) => new() { Status = "Error", Error = errorCode };
}

/// <summary>
/// A document font whose version differs from the one the project holds.
/// </summary>
public sealed class FontVersionConflictEntry
{
    public string PostScriptName { get; set; } = string.Empty;
    public string Md5 { get; set; } = string.Empty;
    public string StyleId { get; set; } = string.Empty;
    public string VariationRecordId { get; set; } = string.Empty;
    public string DocumentVersion { get; set; } = string.Empty;
    public string ProjectVersion { get; set; } = string.Empty;
    public string ProjectMd5 { get; set; } = string.Empty;
    public string ProjectFormat { get; set; } = string.Empty;
}

/// <summary>
/// Document fonts that don't match the document's project, and the version conflicts among them.
/// </summary>
public sealed class IncorrectProjectFontResult(FontInfo incorrectFonts, List<FontVersionConflictEntry> fontVersionConflicts)
{
    public FontInfo IncorrectFonts { get; } = incorrectFonts;
    public List<FontVersionConflictEntry> FontVersionConflicts { get; } = fontVersionConflicts;
}

/// <summary>
/// Outcome of matching one document font against the project's variations.
/// </summary>
public sealed class ProjectFontResolutionResult
{
    public ProjectFontResolutionOutcome Outcome { get; init; }
    /// <summary>
    /// Set only by SingleMatch and Md5Match. It is null for NoMatch and Conflict.
    /// </summary>
    public ProjectFontVariation? MatchedVariation { get; init; }
    /// <summary>
    /// Holds entries only when Outcome is ProjectPsConflict. Otherwise it is an empty list.
    /// </summary>
    public List<ProjectFontVariation> ConflictVariations { get; init; } = [];

    public static ProjectFontResolutionResult NoMatch() => new() { Outcome = ProjectFontResolutionOutcome.NoProjectMatch };
    public static ProjectFontResolutionResult SingleMatch(ProjectFontVariation variation) =>
        new() { Outcome = ProjectFontResolutionOutcome.SingleProjectMatch, MatchedVariation = variation };
    public static ProjectFontResolutionResult Md5Match(ProjectFontVariation variation) =>
        new() { Outcome = ProjectFontResolutionOutcome.ProjectMd5Match, MatchedVariation = variation };
    public static ProjectFontResolutionResult Conflict(IEnumerable<ProjectFontVariation> candidates) =>
        new() { Outcome = ProjectFontResolutionOutcome.ProjectPsConflict, ConflictVariations = candidates.ToList() };
}

/// <summary>
/// Best Discovery search hit for a variable font.
/// </summary>
public sealed class DiscoveryVariableFontMatch
{
    public string FamilyId { get; set; } = string.Empty;
    public string? FamilyName { get; set; }
    public string? FontName { get; set; }
    public List<string> FontPsNames { get; set; } = [];
    public string? Md5 { get; set; }
    public string? TextMatch { get; set; }
}
