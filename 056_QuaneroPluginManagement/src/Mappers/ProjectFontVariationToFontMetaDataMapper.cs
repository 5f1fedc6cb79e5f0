/*
 * Converts API font variations into FontMetaData records. Variations without an MD5 are rejected.
 * For a 3PF variation that carries access entries, the unavailable flag is cleared. Optional text
 * fields default to empty strings. BuildMetadataByMd5 applies the single-variation mapper over a
 * collection and keeps one record per MD5.
 */
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.GraphQLClient.Contracts.Models;

namespace Quanero.PluginManagement.Mappers;

/// <summary>
///     Maps <see cref="ProjectFontVariation" /> to <see cref="FontMetaData" />.
/// </summary>
public static class ProjectFontVariationToFontMetaDataMapper
{
    /// <summary>
    ///     Maps a single <see cref="ProjectFontVariation" /> to <see cref="FontMetaData" />.
    ///     Returns null if the variation has no MD5.
    /// </summary>
    public static FontMetaData? MapToFontMetaData(ProjectFontVariation variation)
    {
        if (string.IsNullOrEmpty(variation.Md5))
            return null;

        // resolvedIs3pf fills two constructor positions, so both receive the same value.
        var resolvedIs3pf = variation.Is3pf;
        var resolvedIsUnavailable = variation.IsUnavailable;

        // 3PF fonts: when accesses[] holds any entries, the unavailable flag is cleared.
        if (resolvedIs3pf && variation.Accesses is { Count: > 0 })
            resolvedIsUnavailable = false;

        // The record is stamped with the current UTC time as it is mapped. A null Accesses becomes
        // an empty collection, and a null IsAccessRequested becomes false.
        return new FontMetaData(
            variation.FontSenseId,
            variation.VariationId,
            variation.Md5,
            variation.FamilyId,
            variation.Name,
            variation.PsName,
            variation.FamilyName,
            variation.FontStyle ?? string.Empty,
            variation.FontWeight ?? string.Empty,
            variation.FontWidth ?? string.Empty,
            variation.Format,
            FontSource.Api,
            DateTime.UtcNow,
            resolvedIs3pf,
            variation.IsCustom,
            variation.StyleId,
            variation.Version,
            variation.ExpiryDate,
            variation.Name,
            variation.Foundry ?? string.Empty,
            resolvedIsUnavailable,
            variation.Accesses ?? [],
            variation.IsAccessRequested ?? false,
            resolvedIs3pf,
            variation.PimId,
            variation.GlyphCount,
            variation.MaterialNumber,
            variation.Channel,
            variation.ActivationState ?? string.Empty,
            variation.TypographicSubFamilyName,
            variation.TypographyFamilyName,
            variation.VariationIdentifier,
            variation.VersionSequence,
            variation.Variety,
            variation.UpgradeNote,
            false
        );
    }

    /// <summary>
    ///     Maps a collection of variations into a dictionary keyed by MD5.
    /// </summary>
    public static Dictionary<string, FontMetaData> BuildMetadataByMd5(IEnumerable<ProjectFontVariation> variations)
    {
        // Keys compare case-insensitively, so "ABC" and "abc" count as the same MD5.
        var result = new Dictionary<string, FontMetaData>(StringComparer.OrdinalIgnoreCase);

        foreach (ProjectFontVariation v in variations)
        {
            // The first variation for an MD5 wins, and later duplicates are skipped before
            // mapping.
            if (string.IsNullOrEmpty(v.Md5) || result.ContainsKey(v.Md5))
                continue;

            FontMetaData? meta = MapToFontMetaData(v);

            if (meta is not null)
                result[v.Md5] = meta;
        }

        return result;
    }
}
