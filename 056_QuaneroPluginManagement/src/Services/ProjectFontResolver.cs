/*
 * Matches fonts found in a document against a project's font variations. BuildVariationsByPsName
 * groups variations by PostScript name, ignoring case, into the lookup that Resolve takes. Resolve
 * prefers an MD5 match among the same-name candidates, accepts a lone candidate only when the MD5s
 * do not contradict, and reports a conflict when several candidates remain. A font without a
 * PostScript name is matched by MD5 across every group. BuildMetadataByMd5 hands the variations to
 * the mapper to get an MD5-keyed metadata map.
 */
using System.Text.Json;
using Akka.Event;
using Quanero.Database.Contracts.Interfaces;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.GraphQLClient.Contracts.Models;
using Quanero.PluginManagement.Contracts.Enums;
using Quanero.PluginManagement.Contracts.Interfaces;
using Quanero.PluginManagement.Contracts.Models;
using Quanero.PluginManagement.Mappers;

namespace Quanero.PluginManagement.Services;

public class ProjectFontResolver : IProjectFontResolver
{
    public Dictionary<string, List<ProjectFontVariation>> BuildVariationsByPsName(
        FontProjectAllStylesResponse projectFontList
    )
    {
        // Keys ignore case, so "Font-Bold" and "font-bold" share one list. Variations with an
        // empty PsName are skipped, and duplicates stay in arrival order.
        var variationsByPsName = new Dictionary<string, List<ProjectFontVariation>>(StringComparer.OrdinalIgnoreCase);
        foreach (var variation in projectFontList.Variations)
        {
            if (string.IsNullOrEmpty(variation.PsName)) continue;
            if (!variationsByPsName.TryGetValue(variation.PsName, out var list))
            {
                list = [];
                variationsByPsName[variation.PsName] = list;
            }
            list.Add(variation);
        }
        return variationsByPsName;
    }

    public Dictionary<string, FontMetaData> BuildMetadataByMd5(
        FontProjectAllStylesResponse projectFontList
    )
    {
        return ProjectFontVariationToFontMetaDataMapper.BuildMetadataByMd5(projectFontList.Variations);
    }

    public ProjectFontResolutionResult Resolve(
        InternalFontData font,
        Dictionary<string, List<ProjectFontVariation>> variationsByPsName)
    {
        if (string.IsNullOrEmpty(font.PostScriptName))
        {
            return TryResolveByMd5Only(font, variationsByPsName);
        }

        // The lookup ignores case only when the dictionary was built with the comparer used in
        // BuildVariationsByPsName.
        if (!variationsByPsName.TryGetValue(font.PostScriptName, out var candidates) || candidates.Count == 0)
        {
            return ProjectFontResolutionResult.NoMatch();
        }

        if (!string.IsNullOrEmpty(font.Md5))
        {
            // The first candidate whose MD5 equals the font's MD5, ignoring case, wins, even when
            // several share that PostScript name.
            var exactMd5 = candidates.FirstOrDefault(v =>
                string.Equals(v.Md5, font.Md5, StringComparison.OrdinalIgnoreCase));
            if (exactMd5 is not null)
            {
                return ProjectFontResolutionResult.Md5Match(exactMd5);
            }
        }

        // A lone candidate becomes a SingleMatch when either side lacks an MD5. It becomes NoMatch
        // only when both MD5s exist and differ.
        if (candidates.Count == 1)
        {
            var variation = candidates[0];
            if (ShouldPreserveDocumentMd5ForVersionMismatch(font, variation))
            {
                return ProjectFontResolutionResult.NoMatch();
            }

            return ProjectFontResolutionResult.SingleMatch(variation);
        }

        // Several candidates with no MD5 hit return a Conflict listing all of them; this also
        // happens when the font has no MD5.
        return ProjectFontResolutionResult.Conflict(candidates);
    }

    /// <summary>
    /// Document MD5 is the primary identity key when it differs from the catalog MD5
    /// (older or damaged client build). Keep the document MD5 so the plugin can show
    /// "upgrade needed" for an inactive font instead of an active catalog replacement.
    /// Especially doesn't resolve to a different variable font weights, e.g. AbrilText VF-Medium -> AbrilText VF-Bold.
    /// </summary>
    private static bool ShouldPreserveDocumentMd5ForVersionMismatch(
        InternalFontData font,
        ProjectFontVariation variation)
    {
        // Returns true only when both MD5s are present and differ, ignoring case.
        return !string.IsNullOrEmpty(font.Md5)
               && !string.IsNullOrEmpty(variation.Md5)
               && !string.Equals(font.Md5, variation.Md5, StringComparison.OrdinalIgnoreCase);
    }

    private static ProjectFontResolutionResult TryResolveByMd5Only(
        InternalFontData font,
        Dictionary<string, List<ProjectFontVariation>> variationsByPsName)
    {
        if (string.IsNullOrEmpty(font.Md5))
        {
            return ProjectFontResolutionResult.NoMatch();
        }

        // Scans the groups in dictionary enumeration order and returns the first variation whose
        // MD5 matches, ignoring case.
        foreach (var variations in variationsByPsName.Values)
        {
            var md5Match = variations.FirstOrDefault(v =>
                string.Equals(v.Md5, font.Md5, StringComparison.OrdinalIgnoreCase));
            if (md5Match is not null)
            {
                return ProjectFontResolutionResult.Md5Match(md5Match);
            }
        }

        return ProjectFontResolutionResult.NoMatch();
    }
}
