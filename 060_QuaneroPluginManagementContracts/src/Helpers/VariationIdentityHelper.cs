using Quanero.PluginManagement.Contracts.Models;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Helpers;
using Quanero.Database.Contracts.Models.Unified;

namespace Quanero.PluginManagement.Contracts.Helpers;

/// <summary>
/// Resolves which concrete variation (FontMd5) of a font family is the installed variation
/// when multiple records exist for the same PsName.
/// </summary>
public static class VariationIdentityHelper
{
    /// <summary>
    /// CoreFonts constant for records that originated from the slug features API.
    /// </summary>
    public const string SlugIdentitySourceExistingSlug = "ExistingSlug";

    /// <summary>
    /// CoreFonts constant for variation hints sourced from the CRUD DB document-fonts collection.
    /// </summary>
    public const string SlugIdentitySourceDocumentFontsData = "DocumentFontsData";

    /// <summary>
    /// CoreFonts constant that identifies activation-fallback as the variation source.
    /// </summary>
    public const string SlugIdentitySourceActivationFallback = "ActivationFallback";

    #region Constants - Slug Identity Reasons

    /// <summary>
    /// The slug contains a complete, unambiguous font identity (MD5 + PsName + StyleId).
    /// </summary>
    public const string SlugIdentityReasonCompleteSlug = "CompleteSlug";

    /// <summary>
    /// The slug is missing the StyleId component, preventing exact matching.
    /// </summary>
    public const string SlugIdentityReasonSlugMissingStyleId = "SlugMissingStyleId";

    /// <summary>
    /// The slug is incomplete due to missing identity components.
    /// </summary>
    public const string SlugIdentityReasonSlugIncomplete = "SlugIncomplete";

    /// <summary>
    /// No CRUD DB document-fonts identity data was available for this font.
    /// </summary>
    public const string SlugIdentityReasonDocumentFontsDataMissing = "DocumentFontsDataMissing";

    #endregion

    #region Constants - Font Access Types

    /// <summary>Full access to the font.</summary>
    public const string AccessFullAccess = "FULL_ACCESS";

    /// <summary>The user can request activation for this font.</summary>
    public const string AccessCanRequest = "CAN_REQUEST";

    /// <summary>Access to the font is restricted.</summary>
    public const string AccessRestricted = "RESTRICTED_ACCESS";

    #endregion

    /// <summary>
    /// Determines whether the unified font carries a complete slug identity (non-empty MD5, PostScript name and StyleId).
    /// </summary>
    public static bool HasCompleteSlugIdentity(InternalFontData font)
    {
        return !string.IsNullOrEmpty(font.Md5) && !string.IsNullOrEmpty(font.PostScriptName) && !string.IsNullOrEmpty(font.StyleId);
    }

    /// <summary>
    /// Resolves StyleId / family name preference for catalog lookup when no MD5 is available.
    /// </summary>
    public static (string StyleId, bool? SlugIncludesStyleId) GetCatalogDisambiguationHints(InternalFontData font)
    {
        return (font.StyleId, null);
    }

    /// <summary>
    /// Gets the activated FontActivationRecord from a list of activation records.
    /// </summary>
    public static FontActivationRecord GetActivatedRecord(IList<FontActivationRecord> records)
    {
        // Returns the first activated record in list order, or null when none is activated.
        return records.FirstOrDefault(r => r.State == FontActivationState.Activated);
    }

    /// <summary>
    /// Gets the StyleId from a FontActivationRecord's activation context.
    /// </summary>
    public static string GetVariationStyleId(FontActivationRecord record)
    {
        return ActivationContextHelper.GetVariation(record.ActivationContext).StyleId;
    }

    /// <summary>
    /// Finds variations that match the specified StyleId (case-insensitive).
    /// </summary>
    public static List<FontMetaData> MatchByStyleId(IEnumerable<FontMetaData> variations, string styleId)
    {
        // Compared case-insensitively; a null styleId matches only variations whose StyleId is
        // also null.
        return variations.Where(v => string.Equals(v.StyleId, styleId, StringComparison.OrdinalIgnoreCase)).ToList();
    }

    /// <summary>
    /// Resolves the activated variation from a list of variations and pre-queried activation records.
    /// </summary>
    public static FontMetaData ResolveActivatedVariation(
        List<FontMetaData> variations,
        Dictionary<string, IList<FontActivationRecord>> activationRecords)
    {
        if (variations.Count == 0) return null;

        // This first pass requires both the variation and its activated record to come from
        // activation, and list order decides among several. FontMd5 is used as a dictionary key,
        // so it must not be null.
        var activated = variations.FirstOrDefault(v =>
            v.Source == FontSource.Activation &&
            activationRecords.TryGetValue(v.FontMd5, out var records) &&
            records.Any(r => r.State == FontActivationState.Activated && r.Source == FontSource.Activation));

        if (activated != null)
        {
            return activated;
        }

        // The second pass accepts an activated record of any source for any variation's Md5.
        var activatedRecord = FindActivatedRecordForVariations(variations, activationRecords);
        // Without any activated record the result is null; unlike ResolveVariationPrecedence there
        // is no best-access fallback.
        if (activatedRecord == null)
        {
            return null;
        }

        // No slug hint is passed, so only the record's Md5 and then access rank decide.
        return ResolveVariationPrecedence(variations, slugStyleId: null, slugIncludesStyleId: false, activatedRecord);
    }

    /// <summary>
    /// Resolves the best variation for a font using this precedence order:
    /// 1. Activation record matching the variation's MD5 hash
    /// 2. StyleId from the slug name (when SlugIncludesStyleId is true)
    /// 3. StyleId from the activation record (within activation-record matches)
    /// 4. Best-access variation (FULL_ACCESS > CAN_REQUEST > RESTRICTED_ACCESS > no accesses)
    /// 
    /// Implementation notes:
    /// - Empty variations → returns null (no variation found)
    /// - Single variation → returns immediately with zero overhead
    /// - No activation record + no StyleId → falls back to access precedence
    /// - Multiple matching variations (same MD5/StyleId) → prefers best access level
    /// </summary>
    /// <param name="variations">List of variations to resolve from (may be empty).</param>
    /// <param name="slugStyleId">StyleId extracted from the font slug (optional).</param>
    /// <param name="slugIncludesStyleId">Whether the slug explicitly included a StyleId (optional).</param>
    /// <param name="activatedRecord">Activation record for this font (optional).</param>
    /// <returns>
    /// The resolved variation, or <see langword="null"/> if no variations provided.
    /// </returns>
    public static FontMetaData ResolveVariationPrecedence(
        IList<FontMetaData> variations,
        string slugStyleId,
        bool slugIncludesStyleId,
        FontActivationRecord activatedRecord)
    {
        // Early return for empty list
        if (variations.Count == 0) return null;

        // Early return for single item
        if (variations.Count == 1) return variations[0];

        // Priority 1: Resolve via activation record MD5 hash
        if (activatedRecord != null && !string.IsNullOrEmpty(activatedRecord.FontMd5))
        {
            // The record's Md5 may match none of the variations; then the slug StyleId and access
            // rank decide instead.
            var variation = ResolveFromActivationRecord(variations, activatedRecord);
            if (variation != null) return variation;
        }

        // Priority 2: Match variations by StyleId from the slug (when SlugIncludesStyleId is true)
        if (slugIncludesStyleId && !string.IsNullOrEmpty(slugStyleId))
        {
            // The slug StyleId is ignored unless the slug is known to include it.
            var variation = ResolveStyleIdMatch(variations, slugStyleId);
            if (variation != null) return variation;
        }

        // Priority 3: Fallback to best-access variation (FULL_ACCESS > CAN_REQUEST > RESTRICTED > None)
        return SelectBestAccessVariation(variations);
    }

    /// <summary>
    /// Resolves variation from activation record matching.
    /// Searches variations matching the activation record's MD5, then prefers StyleId match if specified.
    /// </summary>
    private static FontMetaData ResolveFromActivationRecord(
        IList<FontMetaData> variations,
        FontActivationRecord activatedRecord)
    {
        // Md5 values differing only in letter case count as the same variation.
        var matchingVariations = variations.Where(v =>
            string.Equals(v.FontMd5, activatedRecord.FontMd5, StringComparison.OrdinalIgnoreCase)).ToList();

        if (matchingVariations.Count == 0)
        {
            return null; // No MD5 match
        }

        if (matchingVariations.Count == 1)
        {
            return matchingVariations[0]; // Exact MD5 match
        }

        // Multiple MD5 matches: prefer StyleId if available in activation record
        var recordStyleId = GetVariationStyleId(activatedRecord);

        // The record's StyleId narrows several Md5 matches; when it is empty or matches none,
        // access rank decides among all Md5 matches.
        if (!string.IsNullOrEmpty(recordStyleId))
        {
            var styleIdMatches = MatchByStyleId(matchingVariations, recordStyleId);
            if (styleIdMatches.Count > 0)
            {
                // Several variations can share the StyleId, so access rank picks among them.
                return SelectBestAccessVariation(styleIdMatches);
            }
        }

        // Fallback: Return best access variation among MD5 matches
        return SelectBestAccessVariation(matchingVariations);
    }

    /// <summary>
    /// Resolves variation by StyleId match.
    /// Returns single match, best-access match, or null if none found.
    /// </summary>
    private static FontMetaData ResolveStyleIdMatch(IList<FontMetaData> variations, string styleId)
    {
        var styleIdMatches = MatchByStyleId(variations, styleId);

        if (styleIdMatches.Count == 1)
        {
            return styleIdMatches[0]; // Unique StyleId match
        }

        if (styleIdMatches.Count > 1)
        {
            return SelectBestAccessVariation(styleIdMatches) ?? styleIdMatches[0];
        }

        return null; // No StyleId match
    }

    /// <summary>
    /// Overwrites <see cref="InternalFontData"/> identity fields from a resolved <see cref="FontMetaData"/> variation.
    /// Call this when <see cref="ResolveVariationPrecedence(IList{FontMetaData}, string, bool, FontActivationRecord)"/> determines
    /// a different variation than the one currently on <paramref name="font"/>.
    /// </summary>
    public static void OverwriteVariationIdentity(InternalFontData font, FontMetaData meta)
    {
        // Identity — only override PsName when the variation provides one
        if (!string.IsNullOrEmpty(meta.PsName))
        {
            // An empty PsName or Md5 on the variation keeps the font's current value, whereas
            // StyleId and Is3pf below are copied even when empty or null.
            font.PostScriptName = meta.PsName;
        }

        if (!string.IsNullOrEmpty(meta.FontMd5))
        {
            font.Md5 = meta.FontMd5;
        }

        font.StyleId = meta.StyleId;
        font.Is3pf = meta.Is3pf;

        // Family / Face
        font.MetadataFontName = meta.StyleDisplayName;
        font.Family = meta.FamilyName;
        font.Face = meta.FontStyle;

        // Provenance
        font.FamilyId = meta.FamilyId;
        font.Foundry = meta.Foundry;
        font.VariationRecordId = meta.FontId;
        font.FontSenseId = meta.FontSenseId;
        font.PimId = meta.PimId;
        font.OutlineFileName = meta.FontName;

        // Source (catalog vs activation vs document-usage)
        font.Source = meta.Source.ToString();

        // Status
        font.ExpiryDate = meta.ExpiryDate;
        font.IsUnavailable = meta.IsUnavailable;
        font.Channel = meta.Channel;
        font.MaterialNumber = meta.MaterialNumber;

        // Technical
        font.GlyphCount = meta.GlyphCount > 0 ? meta.GlyphCount : null;
        // Empty Variety and UpgradeNote are stored as null, as GlyphCount of zero or less becomes
        // null.
        font.Variety = !string.IsNullOrEmpty(meta.Variety) ? meta.Variety : null;
        font.UpgradeNote = !string.IsNullOrEmpty(meta.UpgradeNote) ? meta.UpgradeNote : null;

        // Extended — variation-level parity with slug/XMP enrichment
        font.TypographicSubFamilyName = meta.TypographicSubFamilyName;
        font.TypographyFamilyName = meta.TypographyFamilyName;
        font.VariationIdentifier = meta.VariationIdentifier;
        font.VersionSequence = meta.VersionSequence;
        font.ActivationStateFromGraph = meta.ActivationState;
        font.FontType = meta.FontFormat;

        // Version – override with the resolved variation's native version (more accurate than slug)
        if (!string.IsNullOrEmpty(meta.Version))
        {
            // An empty variation version keeps the version the font already had.
            font.Version = meta.Version;
        }

        // Access – merge variation accesses over slug hints (graph is authoritative for entitlement)
        if (meta.Accesses.Count > 0)
        {
            // Accesses are copied into a new list. With no variation accesses the font keeps its
            // existing accesses and IsAccessRequested, since the flag is updated only together
            // with them.
            font.Accesses = meta.Accesses.ToList();
            font.IsAccessRequested = meta.IsAccessRequested;
        }
    }

    /// <summary>
    /// Checks whether a font variation is usable (not unavailable and not expired).
    /// </summary>
    private static bool IsGoodToUse(FontMetaData variation)
    {
        return !variation.IsUnavailable && !FontExpiryHelper.IsExpired(variation.ExpiryDate);
    }

    /// <summary>
    /// Selects a variation using inventory-oriented precedence, preferring good-to-use variations:
    /// 1. Prefer non-Is3pf variations over Is3pf variations.
    /// 2. Within each priority group, select by FontAccess rank: FULL_ACCESS > CAN_REQUEST > RESTRICTED_ACCESS.
    /// 3. If no non-Is3pf variation exists, select the best-access Is3pf variation.
    /// </summary>
    public static FontMetaData SelectBestAccessVariation(IEnumerable<FontMetaData> variations)
    {
        // Reuses an IList as it is and enumerates any other sequence only once.
        var list = variations as IList<FontMetaData> ?? variations.ToList();

        if (list.Count == 0)
        {
            return null;
        }

        if (list.Count == 1)
        {
            return list[0];
        }

        // Usable variations are preferred. If none is usable the choice is made among all of them,
        // so a non-empty input always yields a variation.
        var usable = FilterGoodToUse(list);
        if (usable.Count > 0)
        {
            return SelectInventoryImportedPrecedence(usable);
        }

        return SelectInventoryImportedPrecedence(list.ToList());
    }

    /// <summary>
    /// Filters variations to only those that are good to use (not unavailable, not expired).
    /// </summary>
    private static List<FontMetaData> FilterGoodToUse(IEnumerable<FontMetaData> variations)
    {
        return variations
            .Where(IsGoodToUse)
            .ToList();
    }

    /// <summary>
    /// Precedence selection for good-to-use variations:
    /// 1. Prefer non-Is3pf variations; pick the best by FontAccess rank.
    /// 2. If no non-Is3pf variation exists, fall back to Is3pf variations; pick the best by FontAccess rank.
    /// </summary>
    private static FontMetaData SelectInventoryImportedPrecedence(List<FontMetaData> candidates)
    {
        var nonThreePf = candidates.Where(v => !v.Is3pf).ToList();
        var threePf = candidates.Where(v => v.Is3pf).ToList();

        var bestNonThreePf = SelectBestByAccessRank(nonThreePf);
        if (bestNonThreePf != null)
        {
            return bestNonThreePf;
        }

        // A non-3pf variation with no access still beats a 3pf one with FULL_ACCESS; the first
        // non-3pf variation in list order is taken.
        if (nonThreePf.Count > 0)
        {
            return nonThreePf[0];
        }

        var bestThreePf = SelectBestByAccessRank(threePf);
        if (bestThreePf != null)
        {
            return bestThreePf;
        }

        // Reached only with no non-3pf candidates, so threePf holds every candidate and is
        // non-empty for non-empty input.
        return threePf[0];
    }

    /// <summary>
    /// Selects the variation with the highest access rank from a list of candidates.
    /// Returns null if no candidate has any access rights.
    /// </summary>
    private static FontMetaData SelectBestByAccessRank(List<FontMetaData> candidates)
    {
        if (candidates.Count == 0)
        {
            return null;
        }

        FontMetaData bestVariation = null;
        int bestRank = -1;

        foreach (var candidate in candidates)
        {
            var rank = GetAccessRank(candidate);

            // Strict comparison keeps the earliest candidate among equal ranks, so list order
            // breaks ties.
            if (rank > bestRank)
            {
                bestRank = rank;
                bestVariation = candidate;
            }
        }

        // A best rank of 0 means no recognised access and is reported as null, so the caller picks
        // by list order.
        return bestRank <= 0 ? null : bestVariation;
    }

    /// <summary>
    /// Finds the activated font record among activation records for the supplied variations.
    /// </summary>
    private static FontActivationRecord FindActivatedRecordForVariations(
        List<FontMetaData> variations,
        Dictionary<string, IList<FontActivationRecord>> activationRecords)
    {
        // Variations are checked in list order and the first with an activated record supplies it;
        // FontMd5 must not be null here either.
        foreach (var variation in variations)
        {
            if (!activationRecords.TryGetValue(variation.FontMd5, out var records))
            {
                continue;
            }

            var activatedRecord = GetActivatedRecord(records);
            if (activatedRecord != null)
            {
                return activatedRecord;
            }
        }

        return null;
    }

    /// <summary>
    /// Calculates the access rank for a font variation.
    /// FULL_ACCESS variation=3, CAN_REQUEST variation=2, RESTRICTED_ACCESS variation=1, others=0
    /// </summary>
    private static int GetAccessRank(FontMetaData variation)
    {
        // An empty access list ranks 0, the same as a list holding only unrecognised values.
        if (variation.Accesses.Count == 0)
        {
            return 0;
        }

        int rank = 0;

        // Checked from highest to lowest, so a variation holding several accesses gets its best
        // one. Matching is ordinal, so access strings in other letter case rank 0.
        if (variation.Accesses.Contains(AccessFullAccess, StringComparer.Ordinal))
        {
            return 3; // FULL_ACCESS - highest possible rank
        }

        if (variation.Accesses.Contains(AccessCanRequest, StringComparer.Ordinal))
        {
            return 2; // CAN_REQUEST
        }

        if (variation.Accesses.Contains(AccessRestricted, StringComparer.Ordinal))
        {
            return 1; // RESTRICTED_ACCESS
        }

        return rank; // 0 if no matching access rights
    }
}
