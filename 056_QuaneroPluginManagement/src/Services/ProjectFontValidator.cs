/*
 * Finds the fonts used in a document that do not belong to a project's font catalog, and flags
 * style-level version mismatches. The catalog is fetched through the GraphQL client, and the
 * caller passes that response back into ComputeIncorrectProjectFonts. That method first builds
 * case-insensitive lookups from the project's variations. It then filters the document fonts by
 * source and runs each remaining font through ProcessEligibleFont, which adds to two result lists.
 * Only the injected client and logger live between calls; each compute call rebuilds its lookups.
 */
using Microsoft.Extensions.Logging;
using Quanero.Database.Contracts.Enums;
using Quanero.GraphQLClient.Contracts.Models;
using Quanero.GraphQlClient.Interfaces;
using Quanero.PluginManagement.Contracts.Interfaces;
using Quanero.PluginManagement.Contracts.Models;

namespace Quanero.PluginManagement.Services;

/// <summary>
/// Compares document fonts against the project font catalog.
/// </summary>
public class ProjectFontValidator : IProjectFontValidator
{
    private readonly IGqlClient _gqlClient;
    private readonly ILogger<ProjectFontValidator> _logger;

    public ProjectFontValidator(IGqlClient gqlClient, ILogger<ProjectFontValidator> logger)
    {
        _gqlClient = gqlClient;
        _logger = logger;
    }

    /// <summary>
    /// Passes straight through to the client with no caching, so each call issues a new query.
    /// </summary>
    public async Task<FontProjectAllStylesResponse> FetchProjectFontListAsync(
        string projectId,
        CancellationToken cancellationToken = default)
    {
        return await _gqlClient.GetFontProjectAllStylesAsync(projectId, cancellationToken);
    }

    /// <summary>
    /// The project lookups ignore case, but the two MD5 dictionaries and the exclusion set match
    /// with whatever comparer the caller built them with.
    /// </summary>
    public IncorrectProjectFontResult ComputeIncorrectProjectFonts(
        FontProjectAllStylesResponse projectFontList,
        List<FontItem> allDocumentFonts,
        IReadOnlySet<string> excludedPostScriptNames,
        IReadOnlyDictionary<string, string> md5ToVariationRecordId,
        IReadOnlyDictionary<string, string> md5ToCatalogVersion)
    {
        var lookups = BuildProjectLookups(projectFontList);
        // TotalEligible in the final log counts this filtered list, so it includes fonts that are
        // later skipped as excluded.
        var eligibleDocumentFonts = allDocumentFonts.Where(IsEligibleForProjectValidation).ToList();
        var incorrectFonts = new List<FontItem>();
        var versionConflicts = new List<FontVersionConflictEntry>();

        // Both result lists are filled in document order, and the same font can appear in both
        // lists.
        foreach (var font in eligibleDocumentFonts)
        {
            ProcessEligibleFont(
                font,
                lookups,
                excludedPostScriptNames,
                md5ToVariationRecordId,
                md5ToCatalogVersion,
                incorrectFonts,
                versionConflicts);
        }

        _logger.LogInformation(
            "[ProjectFontValidator] ComputeIncorrectProjectFonts: {TotalEligible} eligible, {IncorrectCount} incorrect, {VersionConflictCount} version conflicts",
            eligibleDocumentFonts.Count,
            incorrectFonts.Count,
            versionConflicts.Count);

        // Incorrect fonts are wrapped in a FontInfo, while conflicts are returned as the raw list.
        return new IncorrectProjectFontResult(new FontInfo(incorrectFonts), versionConflicts);
    }

    private static ProjectFontLookups BuildProjectLookups(FontProjectAllStylesResponse projectFontList)
    {
        // Variations with a null or empty MD5 or StyleId drop out of the matching sets, so they
        // can never match a document font.
        var projectMd5s = new HashSet<string>(
            projectFontList.Variations
                .Where(v => !string.IsNullOrEmpty(v.Md5))
                .Select(v => v.Md5!),
            StringComparer.OrdinalIgnoreCase);

        var projectStyleIds = new HashSet<string>(
            projectFontList.Variations
                .Where(v => !string.IsNullOrEmpty(v.StyleId))
                .Select(v => v.StyleId!),
            StringComparer.OrdinalIgnoreCase);

        // Style ids that differ only in case form one group, and the first variation in list order
        // wins; for example, "ab" followed by "AB" keeps the "ab" entry.
        var styleIdToProjectVariation = projectFontList.Variations
            .Where(v => !string.IsNullOrEmpty(v.StyleId))
            .GroupBy(v => v.StyleId!, StringComparer.OrdinalIgnoreCase)
            .ToDictionary(g => g.Key, g => g.First(), StringComparer.OrdinalIgnoreCase);

        // Only variations with both an MD5 and a version are kept, so every stored version is
        // non-empty; the first variation per MD5 wins.
        var versionByMd5 = projectFontList.Variations
            .Where(v => !string.IsNullOrEmpty(v.Md5) && !string.IsNullOrEmpty(v.Version))
            .GroupBy(v => v.Md5!, StringComparer.OrdinalIgnoreCase)
            .ToDictionary(g => g.Key, g => g.First().Version!, StringComparer.OrdinalIgnoreCase);

        return new ProjectFontLookups(
            projectMd5s,
            projectStyleIds,
            styleIdToProjectVariation,
            versionByMd5);
    }

    private void ProcessEligibleFont(
        FontItem font,
        ProjectFontLookups lookups,
        IReadOnlySet<string> excludedPostScriptNames,
        IReadOnlyDictionary<string, string> md5ToVariationRecordId,
        IReadOnlyDictionary<string, string> md5ToCatalogVersion,
        List<FontItem> incorrectFonts,
        List<FontVersionConflictEntry> versionConflicts)
    {
        if (IsExcluded(font, excludedPostScriptNames))
        {
            return;
        }

        // An MD5 match alone makes the font correct, even if its StyleId differs from the
        // project's.
        var md5Match = !string.IsNullOrEmpty(font.Md5) && lookups.ProjectMd5s.Contains(font.Md5);
        var styleIdMatch = !string.IsNullOrEmpty(font.StyleId) && lookups.ProjectStyleIds.Contains(font.StyleId);

        _logger.LogInformation(
            "[ProjectFontValidator] Checking: PsName={PsName}, Md5={Md5}, StyleId={StyleId}, md5InProject={Md5Match}, styleIdInProject={StyleIdMatch}",
            font.PostScriptName,
            font.Md5,
            font.StyleId,
            md5Match,
            styleIdMatch);

        if (md5Match)
        {
            return;
        }

        // The "IncorrectProject" status is set on the object returned by Clone, and that object is
        // what gets collected.
        var incorrectFont = font.Clone();
        incorrectFont.Status = "IncorrectProject";
        incorrectFonts.Add(incorrectFont);

        // A version conflict is only recorded for a font that is already counted as incorrect.
        TryAddVersionConflict(
            font,
            styleIdMatch,
            lookups,
            md5ToVariationRecordId,
            md5ToCatalogVersion,
            versionConflicts);
    }

    private void TryAddVersionConflict(
        FontItem font,
        bool styleIdMatch,
        ProjectFontLookups lookups,
        IReadOnlyDictionary<string, string> md5ToVariationRecordId,
        IReadOnlyDictionary<string, string> md5ToCatalogVersion,
        List<FontVersionConflictEntry> versionConflicts)
    {
        // The style id set and this dictionary come from the same filtered variations, so a true
        // styleIdMatch means the lookup finds one. A true styleIdMatch also means StyleId is
        // non-empty, which is why the null-forgiving operator is used.
        if (!styleIdMatch
            || !lookups.StyleIdToProjectVariation.TryGetValue(font.StyleId!, out var projectVar))
        {
            return;
        }

        string? fontVariationId = null;
        if (!string.IsNullOrEmpty(font.Md5))
        {
            // When the MD5 is missing from the map, fontVariationId stays null and is stored as an
            // empty string below.
            md5ToVariationRecordId.TryGetValue(font.Md5, out fontVariationId);
        }

        var documentVersion = ResolveDocumentVersion(font, md5ToCatalogVersion);
        var projectVersion = ResolveProjectVersion(projectVar, lookups.VersionByMd5);

        versionConflicts.Add(new FontVersionConflictEntry
        {
            PostScriptName = font.PostScriptName,
            Md5 = font.Md5,
            VariationRecordId = fontVariationId ?? string.Empty,
            StyleId = font.StyleId!,
            DocumentVersion = documentVersion,
            ProjectVersion = projectVersion,
            ProjectMd5 = projectVar.Md5 ?? string.Empty,
            ProjectFormat = projectVar.Format ?? string.Empty,
        });

        // Logs the variation's own Version field, which can differ from the resolved
        // projectVersion stored in the entry.
        _logger.LogInformation(
            "[ProjectFontValidator] Version conflict: PsName={PsName}, docMd5={DocMd5}, projectMd5={ProjectMd5}, projectVersion={ProjectVersion}",
            font.PostScriptName,
            font.Md5,
            projectVar.Md5,
            projectVar.Version);
    }

    /// <summary>
    /// A non-empty catalog version for the font's MD5 takes priority over the document's own
    /// version. For example, Version "1.0" with a catalog entry of "2.0" yields "2.0". A missing or
    /// empty entry yields "1.0", and a null Version with no entry yields "".
    /// </summary>
    private static string ResolveDocumentVersion(
        FontItem font,
        IReadOnlyDictionary<string, string> md5ToCatalogVersion)
    {
        var documentVersion = font.Version ?? string.Empty;
        if (string.IsNullOrEmpty(font.Md5))
        {
            return documentVersion;
        }

        if (md5ToCatalogVersion.TryGetValue(font.Md5, out var catalogVersion)
            && !string.IsNullOrEmpty(catalogVersion))
        {
            return catalogVersion;
        }

        return documentVersion;
    }

    /// <summary>
    /// projectVar is only the first variation for its style id, so the version can come from
    /// another variation with the same MD5. For example, Version null with versionByMd5[md5] =
    /// "3.1" yields "3.1".
    /// </summary>
    private static string ResolveProjectVersion(
        ProjectFontVariation projectVar,
        Dictionary<string, string> versionByMd5)
    {
        var projectVersion = projectVar.Version ?? string.Empty;
        if (string.IsNullOrEmpty(projectVar.Md5))
        {
            return projectVersion;
        }

        if (versionByMd5.TryGetValue(projectVar.Md5, out var mdVersion))
        {
            return mdVersion;
        }

        return projectVersion;
    }

    /// <summary>
    /// A missing source is treated like "remote", and so are catalog fonts, whose source is the one
    /// their catalog metadata was mapped with (Api, Activated). Fonts with any other source are
    /// skipped and never counted.
    /// </summary>
    private static bool IsEligibleForProjectValidation(FontItem font)
    {
        if (string.IsNullOrEmpty(font.Source))
        {
            return true;
        }

        // "remote" is matched in any case, but the enum names must match exactly: "REMOTE" passes,
        // while "api" is rejected.
        return string.Equals(font.Source, "remote", StringComparison.OrdinalIgnoreCase)
            || font.Source is nameof(FontSource.Api) or nameof(FontSource.Activated);
    }

    private static bool IsExcluded(FontItem font, IReadOnlySet<string> excludedPostScriptNames)
    {
        // A font without a PostScript name can never be excluded.
        return !string.IsNullOrEmpty(font.PostScriptName)
            && excludedPostScriptNames.Contains(font.PostScriptName);
    }

    /// <summary>
    /// Holds the four lookups built once per compute call; every collection uses OrdinalIgnoreCase.
    /// </summary>
    private sealed class ProjectFontLookups
    {
        public ProjectFontLookups(
            HashSet<string> projectMd5s,
            HashSet<string> projectStyleIds,
            Dictionary<string, ProjectFontVariation> styleIdToProjectVariation,
            Dictionary<string, string> versionByMd5)
        {
            ProjectMd5s = projectMd5s;
            ProjectStyleIds = projectStyleIds;
            StyleIdToProjectVariation = styleIdToProjectVariation;
            VersionByMd5 = versionByMd5;
        }

        public HashSet<string> ProjectMd5s { get; }

        public HashSet<string> ProjectStyleIds { get; }

        public Dictionary<string, ProjectFontVariation> StyleIdToProjectVariation { get; }

        public Dictionary<string, string> VersionByMd5 { get; }
    }
}
