using System;
using System.Collections.Generic;
using System.Linq;
using Quanero.Database.Contracts.Models.Unified;

namespace Quanero.PluginManagement.Helpers;

/// <summary>
/// Picks the single best unified FontMetaData variation when multiple share the same FontMd5.
/// Disambiguates using PostScript name and StyleId, then a 3pf versus non-3pf hint.
/// </summary>
public static class FontMetaDataVariationHelper
{
    /// <summary>
    /// Chooses the correct unified variation for one MD5 group (deactivation / media activation).
    /// </summary>
    /// <param name="entries">Non-empty collection of unified rows for the same font MD5.</param>
    /// <param name="psName">Optional PostScript name from measurement (e.g. BS2_GKYVBE+OpenSans-Regular).</param>
    /// <param name="is3pf">
    /// Optional 3pf flag from DocumentFontsData matching this MD5 (hint when multiple unified rows share the MD5).
    /// </param>
    /// <param name="styleId">Optional StyleId from DocumentFontsData matching this MD5.</param>
    public static FontMetaData? SelectBestVariation(
        IEnumerable<FontMetaData> entries,
        string? psName,
        bool? is3pf = null,
        string? styleId = null)
    {
        // An incoming IList is reused, so nothing is enumerated twice; any other sequence is
        // copied once so Count and indexing work.
        if (entries is not IList<FontMetaData> materialized)
        {
            materialized = [];
            ((List<FontMetaData>)materialized).AddRange(entries);
        }

        var list = materialized;
        if (list.Count == 0)
        {
            return null;
        }

        if (list.Count == 1)
        {
            return list[0];
        }

        IList<FontMetaData> candidates = list;

        if (!string.IsNullOrEmpty(psName))
        {
            var psNameMatches = FilterByPsName(list, psName);
            if (psNameMatches.Count == 1)
            {
                // With exactly one PsName match, a sibling that has a StyleId may still replace
                // it; the search covers the whole group, not just the PsName matches.
                return PreferStyleIdCompleteVariation(psNameMatches[0], list);
            }

            if (psNameMatches.Count > 1)
            {
                // Several PsName matches narrow the candidates; zero matches leaves the whole
                // group in play.
                candidates = psNameMatches;
            }
        }

        if (candidates.Count == 1)
        {
            return candidates[0];
        }

        // Ambiguity can remain after cheaper hints (for example 3pf versus non-3pf variations with
        // weight-only style rows). Use StyleId, 3pf, and legacy heuristics here; PsName wins first, then StyleId, then 3pf.
        var disambiguated = TryDisambiguateByStyleIdAndIs3pf(candidates, styleId, is3pf);
        if (disambiguated is not null)
        {
            return disambiguated;
        }

        // Hybrid documents can key both 3pf and non-3pf rows under the same MD5 while
        // StyleId and 3pf hints are missing; without either signal, defer unified cleanup
        // until measurement supplies a hint instead of guessing.
        if (HasInventoryImportedAmbiguity(candidates) && is3pf is null && string.IsNullOrEmpty(styleId))
        {
            // Null here is deliberate even though entries exist; callers must read it as "defer"
            // rather than "not found".
            return null;
        }

        // The fallback works on the full group, not the narrowed candidates. Its order is the
        // first PsName match, then the first row with a StyleId, then the first row.
        return SelectLegacyFallback(list, psName);
    }

    /// <summary>
    /// True when the unified group contains both 3pf rows and non-3pf rows.
    /// </summary>
    private static bool HasInventoryImportedAmbiguity(IList<FontMetaData> candidates)
    {
        var has3pf = false;
        var hasNon3pf = false;
        foreach (var entry in candidates)
        {
            if (entry.Is3pf)
            {
                has3pf = true;
            }
            else
            {
                hasNon3pf = true;
            }

            // Stops as soon as both kinds are seen; the rest of the group cannot change the
            // answer.
            if (has3pf && hasNon3pf)
            {
                return true;
            }
        }

        return false;
    }

    private static FontMetaData? TryDisambiguateByStyleIdAndIs3pf(
        IList<FontMetaData> candidates,
        string? styleId,
        bool? is3pf)
    {
        var scoped = candidates;

        if (!string.IsNullOrEmpty(styleId))
        {
            // StyleId is compared ignoring case. Zero matches keeps the current scope instead of
            // emptying it.
            var styleMatches = FilterByStyleId(scoped, styleId);
            if (styleMatches.Count == 1)
            {
                return styleMatches[0];
            }

            if (styleMatches.Count > 1)
            {
                scoped = styleMatches;
            }
        }

        if (scoped.Count == 1)
        {
            return scoped[0];
        }

        if (is3pf is not null)
        {
            // When several rows share the requested flag, the first in list order wins. No match
            // falls through to null.
            var is3pfMatches = scoped.Where(entry => entry.Is3pf == is3pf.Value).ToList();
            if (is3pfMatches.Count > 0)
            {
                return is3pfMatches[0];
            }
        }

        return null;
    }

    private static FontMetaData? SelectLegacyFallback(IList<FontMetaData> list, string? psName)
    {
        foreach (var entry in list)
        {
            if (!string.IsNullOrEmpty(psName) && PsNameEquals(entry.PsName, psName))
            {
                return entry;
            }
        }

        var withStyle = list.FirstOrDefault(entry => !string.IsNullOrEmpty(entry.StyleId));
        if (withStyle is not null)
        {
            return withStyle;
        }

        return list.Count > 0 ? list[0] : null;
    }

    /// <summary>
    /// For log lines when ambiguous unified data can drive deactivation or activation.
    /// </summary>
    public static string FormatVariationSummaryForLog(IEnumerable<FontMetaData> entries)
    {
        return string.Join(" | ", entries.Select(entry =>
            $"PsName={entry.PsName}, Is3pf={entry.Is3pf}, StyleId={entry.StyleId ?? ""}, Accesses={entry.Accesses.Count}"));
    }

    private static List<FontMetaData> FilterByPsName(IEnumerable<FontMetaData> entries, string psName)
    {
        return entries.Where(entry => PsNameEquals(entry.PsName, psName)).ToList();
    }

    private static List<FontMetaData> FilterByStyleId(IEnumerable<FontMetaData> entries, string styleId)
    {
        return entries.Where(entry => string.Equals(entry.StyleId, styleId, StringComparison.OrdinalIgnoreCase)).ToList();
    }

    /// <summary>
    /// Ordinal and case-insensitive, so a null candidate PsName never equals a non-empty psName.
    /// </summary>
    private static bool PsNameEquals(string? candidatePsName, string psName) =>
        string.Equals(candidatePsName, psName, StringComparison.OrdinalIgnoreCase);

    /// <summary>
    /// Many producer rows share one ps_name key (e.g. OpenSans-Regular). Prefer the variation that completes
    /// the instance when StyleId is present, using another unified row with the same MD5 as a sibling hint.
    /// </summary>
    private static FontMetaData PreferStyleIdCompleteVariation(
        FontMetaData psNameMatch,
        IList<FontMetaData> allVariations)
    {
        if (!string.IsNullOrEmpty(psNameMatch.StyleId))
        {
            return psNameMatch;
        }

        // Takes the first row in list order with the same FontMd5 and a non-empty StyleId. If none
        // exists, the PsName match itself is returned.
        return allVariations.FirstOrDefault(variation =>
                   variation.FontMd5 == psNameMatch.FontMd5
                   && !string.IsNullOrEmpty(variation.StyleId)) ??
               psNameMatch;
    }
}
