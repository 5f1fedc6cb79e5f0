/*
 * Works out per-font access levels from the user's assets, the profile's permission ids and
 * variation-asset rows fetched through the GraphQL client. EnrichWithVariationAssetsAsync builds
 * prefixed asset ids and distinct family ids, then checks three gates in order: activate
 * permission, any family ids, any asset ids. If any gate fails, a permission fallback is applied
 * to every font. Otherwise it fetches a lookup keyed by MD5 and StyleId and enriches each font on
 * its own. Per-font work runs the early rules first, then fills a FontAccessMutation from the
 * lookup or the not-in-asset path, then either replaces or merges the font's Accesses list in
 * place. Counter objects are created per run and only feed summary log lines.
 */
using Microsoft.Extensions.Logging;
using Quanero.Database.Contracts.Enums;
using Quanero.GraphQlClient.Interfaces;
using Quanero.GraphQLClient.Contracts.Models;
using Quanero.PluginManagement.Contracts.Models;
using Quanero.PluginManagement.Helpers;
using Quanero.PluginManagement.Interfaces;

namespace Quanero.PluginManagement.Services;

/// <summary>
/// Holds no mutable state beyond the two injected dependencies; every enrichment run creates its
/// own buffer, counters and mutations, so runs do not share per-font data.
/// </summary>
public class UserAssetAccessService(
    IGqlClient gqlClient,
    ILogger<UserAssetAccessService> logger) : IUserAssetAccessService
{
    /// <summary>
    /// Used for every asset that is not a FontProject, including FontList, Folder and any other
    /// type; a Folder with Id "abc" becomes "list_abc".
    /// </summary>
    private const string FontListIdPrefix = "list_";
    /// <summary>
    /// A FontProject with Id "p1" becomes "project_p1"; this only happens when no project is
    /// linked, since linked runs drop FontProject nodes first.
    /// </summary>
    private const string FontProjectIdPrefix = "project_";
    /// <summary>
    /// Shown in log lines in place of the access list when a font's Accesses is null or empty.
    /// </summary>
    private const string EmptyAccessesLabel = "empty";

    /// <inheritdoc />
    public Task<List<UserAssetNode>> GetUserAssetIdsAsync(CancellationToken token = default) =>
        gqlClient.GetUserAssetIdsAsync(token);

    /// <inheritdoc />
    public Task<List<UserAssetNode>> GetUserFontProjectAssetIdsAsync(CancellationToken token = default) =>
        gqlClient.GetUserFontProjectAssetIdsAsync(token);

    /// <inheritdoc />
    public async Task<Dictionary<VariationAssetLookupKey, List<VariationAssetRef>>> EnrichWithVariationAssetsAsync(
        Dictionary<string, InternalFontData> fontsByPostScriptName,
        List<UserAssetNode> userAssets,
        int[] profilePermissionIds,
        bool hasLinkedProject,
        IEnumerable<string>? additionalFamilyIds = null,
        CancellationToken token = default)
    {
        // Returned unchanged, and therefore empty, whenever one of the gates below exits early;
        // otherwise it is replaced by the client's result.
        var variationLookup = new Dictionary<VariationAssetLookupKey, List<VariationAssetRef>>(
            VariationAssetLookupKeyComparer.Instance);

        // When a project is linked, exclude FontProject nodes — only its Lists/Folders are queried.
        var effectiveAssets = hasLinkedProject
            ? userAssets.Where(a => !string.Equals(a.AssetType, "FontProject", StringComparison.OrdinalIgnoreCase)).ToList()
            : userAssets;
        // Example: five user assets, two of them FontProject, with a linked project gives three
        // effective assets and excludedProjects=2; without a link the count is 0.
        int excludedProjectCount = hasLinkedProject ? userAssets.Count - effectiveAssets.Count : 0;

        // AssetType is matched case-insensitively, so "fontproject" also gets the project prefix.
        var assetIds = effectiveAssets
            .Select(a => string.Equals(a.AssetType, "FontProject", StringComparison.OrdinalIgnoreCase)
                ? FontProjectIdPrefix + a.Id
                : FontListIdPrefix + a.Id)
            .ToList();

        // These three counts feed only the setup log; an asset of any other type is counted in
        // none of them but still produces an id.
        var listCount = effectiveAssets.Count(a => string.Equals(a.AssetType, "FontList", StringComparison.OrdinalIgnoreCase));
        var folderCount = effectiveAssets.Count(a => string.Equals(a.AssetType, "Folder", StringComparison.OrdinalIgnoreCase));
        var projectCount = effectiveAssets.Count(a => string.Equals(a.AssetType, "FontProject", StringComparison.OrdinalIgnoreCase));

        // Fonts with a null or empty FamilyId are skipped, and duplicates are removed with
        // ordinal, case-sensitive comparison.
        var familyIds = fontsByPostScriptName.Values
            .Where(f => !string.IsNullOrEmpty(f.FamilyId))
            .Select(f => f.FamilyId!)
            .Distinct(StringComparer.Ordinal)
            .ToList();

        int additionalFamilyIdsCount = 0;

        if (additionalFamilyIds is not null)
        {
            // The count is taken before merging so that only genuinely new ids are reported.
            int beforeCount = familyIds.Count;
            // Empty or null additional ids are dropped before the merge.
            familyIds.AddRange(additionalFamilyIds.Where(fid => !string.IsNullOrEmpty(fid)));
            familyIds = familyIds.Distinct(StringComparer.Ordinal).ToList();
            // Example: existing ids [a,b,c] plus additional [b,d,""] gives [a,b,c,d], so one id is
            // reported as added.
            additionalFamilyIdsCount = familyIds.Count - beforeCount;
        }

        logger.LogInformation(
            "[AssetAccess] Setup: hasLinkedProject={HasLinkedProject}, excludedProjects={ExcludedCount}, userAssets={ListCount} FontLists/{FolderCount} Folders/{ProjectCount} FontProjects ({AssetIdCount} IDs), familyIds={FamilyCount} (+{AdditionalFamilyIdsAdded} from conflicts)",
            hasLinkedProject, excludedProjectCount, listCount, folderCount, projectCount, assetIds.Count, familyIds.Count, additionalFamilyIdsCount);

        // Gate: no activate permissions → skip assetsHaving entirely; apply the permission fallback.
        if (!PermissionAccessMapper.HasActivatePermission(profilePermissionIds))
        {
            // This gate runs before the empty-input checks, so a profile without activate
            // permission gets the fallback even when it has no assets or families.
            logger.LogWarning(
                "[AssetAccess] No activate permissions (73/74/75) — skipping asset lookup, restricting all fonts");
            ApplyFallbackToAll(fontsByPostScriptName, profilePermissionIds);
            return variationLookup;
        }

        // With no family ids there is nothing to query, so fonts fall back to permissions instead
        // of keeping stale metadata.
        if (familyIds.Count == 0)
        {
            logger.LogWarning("[AssetAccess] No fonts have FamilyId populated, skipping variation asset enrichment");
            ApplyFallbackToAll(fontsByPostScriptName, profilePermissionIds);
            return variationLookup;
        }

        // The same fallback as the other gates is used, so every early exit leaves fonts in the
        // same state.
        if (assetIds.Count == 0)
        {
            logger.LogInformation("[AssetAccess] No user assets found, applying permission fallback to all fonts");
            ApplyFallbackToAll(fontsByPostScriptName, profilePermissionIds);
            return variationLookup;
        }

        // Reached only when permission, family ids and asset ids are all present; the fetched
        // lookup is both used for enrichment and returned to the caller.
        variationLookup = await gqlClient.GetFamilyVariationAssetsAsync(familyIds, assetIds, token);

        // This flag decides, per font, whether found-in-asset results merge with metadata or
        // replace it, and whether non-3PF fonts get the FULL_ACCESS boost.
        var hasPermission75 = PermissionAccessMapper.HasFullInventoryScope(profilePermissionIds);

        // This set is used only for non-3PF fonts that have no lookup row, and the same set
        // instance is shared by all of them.
        var permissionFallback = PermissionAccessMapper.GetAccessFromPermissions(profilePermissionIds);

        // One buffer is reused for all fonts and cleared at the start of each lookup hit; 16 is
        // only its starting capacity.
        var accessIdBuffer = new List<int>(16);
        var runState = new EnrichmentRunState();

        // Only the fonts' Accesses are changed, never the dictionary itself, so enumerating Values
        // while mutating is fine.
        foreach (var font in fontsByPostScriptName.Values)
            EnrichSingleFontAccess(
                font,
                variationLookup,
                permissionFallback,
                hasPermission75,
                accessIdBuffer,
                runState);

        logger.LogInformation(
            "[AssetAccess] Variation asset lookup: {VariationCount} (MD5, StyleId) entries for {FamilyCount} families. Enrichment complete: {FromAssets} from assets (of which {Boosted} inventory-boosted for perm75), {FromFallback} non-3PF fallback, {Kept3pf} 3PF kept metadata. Permission=[{Fallback}], hasPerm75={HasPerm75}",
            variationLookup.Count, familyIds.Count, runState.EnrichedFromAssets, runState.InventoryBoosted, runState.EnrichedFromFallback, runState.Kept3pfMetadata,
            string.Join(", ", permissionFallback), hasPermission75);

        return variationLookup;
    }

    /// <summary>
    /// MD5+StyleId-keyed <c>assetsHaving</c> accesses with permission- and 3PF-based fallbacks when no variation row exists.
    /// </summary>
    private void EnrichSingleFontAccess(
        InternalFontData font,
        Dictionary<VariationAssetLookupKey, List<VariationAssetRef>> variationLookup,
        HashSet<string> permissionFallback,
        bool hasPermission75,
        List<int> accessIdBuffer,
        EnrichmentRunState enrichmentState)
    {
        // A true result means the font was either skipped or given its final accesses, so no
        // mutation is built for it.
        if (TryApplyEarlyFontAccessRules(font))
            return;

        // G1-G6: Standard enrichment for remaining fonts
        var mutation = new FontAccessMutation();
        ApplyFontAccessFromLookupOrFallback(
            font,
            variationLookup,
            permissionFallback,
            hasPermission75,
            accessIdBuffer,
            mutation,
            enrichmentState);

        // Paths that never set UseReplace fall through to merge; with an empty Mapped set that
        // merge changes nothing, which is how 3PF fonts under perm 75 keep their metadata.
        ApplyFontAccessMutation(font, mutation);
    }

    /// <summary>
    /// Handles structural skips and local-font FULL_ACCESS before <c>assetsHaving</c> lookup.
    /// </summary>
    private bool TryApplyEarlyFontAccessRules(InternalFontData font)
    {
        // 3PF with empty accesses → deleted/unavailable, skip
        if (font.Is3pf == true && (font.Accesses == null || font.Accesses.Count == 0) && !IsLocalFont(font))
        {
            // This check runs before the local-font rule. A local 3PF font is excluded here, so
            // it still reaches the local-font rule below.
            logger.LogInformation(
                "[AssetAccess] SKIP 3PF '{PsName}' (MD5={Md5}) — empty accesses, deleted/unavailable, G9 will handle",
                font.PostScriptName, font.Md5 ?? "null");

            // The font's accesses are left as they are and no run counter is incremented for it.
            return true;
        }

        // Local fonts: always grant FULL_ACCESS regardless of permissions (perm 73/74/75).
        // Permissions protect cloud assets only — local fonts bypass the permission scope.
        if (IsLocalFont(font))
        {
            // Local fonts lose any existing accesses and end up with exactly one entry,
            // FULL_ACCESS.
            ReplaceAccesses(font,
                new HashSet<string>(StringComparer.Ordinal) { AccessIdMapper.FullAccess });

            logger.LogInformation(
                "[AssetAccess] LOCAL: '{PsName}' (MD5={Md5}) — granting FULL_ACCESS (local font bypasses permission scope)",
                font.PostScriptName, font.Md5 ?? "null");

            return true;
        }

        return false;
    }

    private void ApplyFontAccessFromLookupOrFallback(
        InternalFontData font,
        Dictionary<VariationAssetLookupKey, List<VariationAssetRef>> variationLookup,
        HashSet<string> permissionFallback,
        bool hasPermission75,
        List<int> accessIdBuffer,
        FontAccessMutation mutation,
        EnrichmentRunState enrichmentState)
    {
        // This snapshot is taken before any change, so the logs show the metadata accesses as they
        // were before enrichment.
        var existingAccesses = font.Accesses is { Count: > 0 }
            ? string.Join(", ", font.Accesses)
            : EmptyAccessesLabel;

        // An invalid key skips the dictionary lookup entirely and sends the font to the
        // not-in-asset path.
        var altKey = VariationAssetLookupKey.Create(font.Md5, font.StyleId);

        if (altKey.IsValid && variationLookup.TryGetValue(altKey, out var assetRefs))
        {
            // ── G1/G2/G3/G4/G5: Found in assetsHaving ──
            ApplyAssetLookupAccess(
                font,
                assetRefs,
                hasPermission75,
                accessIdBuffer,
                mutation,
                existingAccesses,
                enrichmentState);
        }
        else
        {
            // ── G6: Not in assetsHaving ──
            // Missing StyleId leaves the lookup key invalid even when MD5 is present;
            // explain why anything lands on the NOT IN ASSET fallback.
            if (!string.IsNullOrEmpty(font.Md5) && string.IsNullOrEmpty(font.StyleId))
            {
                // Only this case logs a warning; a font with no MD5 at all reaches the fallback
                // without one.
                logger.LogWarning(
                    "[AssetAccess] Missing StyleId for MD5={Md5}, PsName={PsName} — skipping composite lookup, using NOT IN ASSET fallback",
                    font.Md5, font.PostScriptName ?? "null");
            }

            ApplyNotInAssetAccess(
                font,
                permissionFallback,
                hasPermission75,
                mutation,
                existingAccesses,
                enrichmentState);
        }
    }

    private void ApplyFontAccessMutation(InternalFontData font, FontAccessMutation mutation)
    {
        if (mutation.UseReplace)
        {
            // Replacement copies Mapped into a new list, so an empty Mapped set leaves the font
            // with an empty Accesses list.
            ReplaceAccesses(font, mutation.Mapped);
            logger.LogInformation(
                "[AssetAccess] RESULT (REPLACE): '{PsName}' — final accesses=[{Final}]",
                font.PostScriptName, font.Accesses != null ? string.Join(", ", font.Accesses) : EmptyAccessesLabel);
            return;
        }

        // Merging keeps the existing entries and their order and appends only the new levels that
        // are not already present.
        MergeAccesses(font, mutation.Mapped);
        logger.LogInformation(
            "[AssetAccess] RESULT (MERGE): '{PsName}' — final accesses=[{Final}]",
            font.PostScriptName, font.Accesses != null ? string.Join(", ", font.Accesses) : EmptyAccessesLabel);
    }

    private void ApplyAssetLookupAccess(
        InternalFontData font,
        List<VariationAssetRef> assetRefs,
        bool hasPermission75,
        List<int> accessIdBuffer,
        FontAccessMutation mutation,
        string existingAccesses,
        EnrichmentRunState enrichmentState)
    {
        // accessIds come from the AssetVariation node directly — no font/file filtering needed
        accessIdBuffer.Clear();
        // Access ids from every matching ref are concatenated and refs with a null list are
        // skipped; duplicates stay in the buffer.
        accessIdBuffer.AddRange(
            assetRefs.Where(a => a.AccessIds != null).SelectMany(a => a.AccessIds!));

        // Path 1: perm 73/74, 3PF — ASSET-GATE.
        // Font found in assetsHaving = the user can see/use the font, so the access is
        // resolved from the asset refs and the metadata accesses are replaced.
        if (!hasPermission75 && font.Is3pf == true)
        {
            // Exactly one resolved level is added, and with UseReplace set it becomes the font's
            // only access.
            var mapped = AccessLevelHelper.ResolveThirdPartyAssetAccessForPerm7374(assetRefs, font.Accesses);
            mutation.Mapped.Add(mapped);
            mutation.UseReplace = true;
            enrichmentState.EnrichedFromAssets++;

            logger.LogInformation(
                "[AssetAccess] 3PF perm73/74 ASSET-GATE: '{PsName}' (MD5={Md5}) — assetRefs={AssetCount}, accessIds=[{AccessIds}], metadataAccesses=[{Existing}], resolved=[{Resolved}]",
                font.PostScriptName, font.Md5 ?? "null", assetRefs.Count,
                string.Join(", ", accessIdBuffer), existingAccesses, mapped);

            // Returning here skips the id mapping and the perm-75 boost; in this path the buffer
            // is used only for the log.
            return;
        }

        // Paths 2-5: permission-based, mapped from accessIds
        foreach (var level in AccessIdMapper.MapAccessIds(accessIdBuffer))
            mutation.Mapped.Add(level);

        // A font counts once however many asset refs matched it.
        enrichmentState.EnrichedFromAssets++;

        // perm 75: non-3PF fonts present in the user's inventory get FULL_ACCESS added
        // alongside the mapped levels; third-party fonts keep their specific levels.
        var inventoryBoost = false;
        // Is3pf being null counts as non-3PF here, so such fonts can receive the boost.
        if (hasPermission75 && font.Is3pf != true)
        {
            mutation.Mapped.Add(AccessIdMapper.FullAccess);
            enrichmentState.InventoryBoosted++;
            inventoryBoost = true;
        }

        // perm 75: metadata accesses are merged with the mapped levels.
        // perm 73/74: the user's permission is the source of truth, so metadata accesses
        // are fully replaced. Local fonts are always FULL_ACCESS — handled above.
        if (!hasPermission75)
            mutation.UseReplace = true;

        // replaceMetadata is logged as the opposite of hasPermission75 because that is exactly
        // when UseReplace was set above.
        logger.LogInformation(
            "[AssetAccess] FOUND IN ASSET: '{PsName}' (MD5={Md5}, Is3pf={Is3pf}) — assetRefs={AssetCount}, accessIds=[{AccessIds}], mapped=[{Mapped}], existingAccesses=[{Existing}], inventoryBoost={InventoryBoost}, replaceMetadata={ReplaceMetadata}",
            font.PostScriptName, font.Md5, font.Is3pf, assetRefs.Count,
            string.Join(", ", accessIdBuffer), string.Join(", ", mutation.Mapped), existingAccesses,
            inventoryBoost, !hasPermission75);
    }

    private void ApplyNotInAssetAccess(
        InternalFontData font,
        HashSet<string> permissionFallback,
        bool hasPermission75,
        FontAccessMutation mutation,
        string existingAccesses,
        EnrichmentRunState enrichmentState)
    {
        // NOT FOUND in assetsHaving — file missing from DB/server
        string action;

        // A null Is3pf is treated as non-3PF and takes the permission-fallback path.
        if (font.Is3pf == true)
        {
            if (hasPermission75)
            {
                // Path 6: 3PF + perm 75 — keep metadata access, don't overwrite.
                enrichmentState.Kept3pfMetadata++;
                // Nothing is added and UseReplace stays false, so the later merge is a no-op and
                // the metadata accesses survive; EnrichedFromFallback is not incremented.
                action = "3PF + perm75 — keeping metadata accesses=[" + existingAccesses + "]";
            }
            else
            {
                // Path 7: 3PF + perm 73/74 — if file not found, grant RESTRICTED_ACCESS.
                // Local fonts are handled earlier (see TryApplyEarlyFontAccessRules) and never reach here.
                mutation.Mapped.Add("RESTRICTED_ACCESS");
                // Together with UseReplace this leaves RESTRICTED_ACCESS as the font's only
                // access.
                enrichmentState.EnrichedFromFallback++;
                mutation.UseReplace = true;
                action = "3PF + perm73/74 — REPLACING metadata accesses=[" + existingAccesses + "] with RESTRICTED";
            }
        }
        else
        {
            // Path 8: non-3PF + NOT IN ASSET — replace metadata with permission fallback.
            foreach (var level in permissionFallback)
                mutation.Mapped.Add(level);

            // The fallback set may be empty, and in that case the replace leaves the font with no
            // accesses.
            enrichmentState.EnrichedFromFallback++;
            mutation.UseReplace = true;
            action = $"non-3PF — REPLACING metadata accesses=[{existingAccesses}] with fallback=[{string.Join(", ", permissionFallback)}]";
        }

        logger.LogInformation(
            "[AssetAccess] NOT IN ASSET: '{PsName}' (MD5={Md5}, Is3pf={Is3pf}) — {Action}",
            font.PostScriptName, font.Md5 ?? "null", font.Is3pf, action);
    }

    /// <summary>
    /// Applies permission-based access fallback to ALL fonts in the dictionary.
    /// </summary>
    private void ApplyFallbackToAll(
        Dictionary<string, InternalFontData> fontsByPostScriptName,
        int[] profilePermissionIds)
    {
        // Both values are recomputed from the same permission ids that the main path uses, so gate
        // exits and the main path classify permissions the same way.
        var hasPermission75 = PermissionAccessMapper.HasFullInventoryScope(profilePermissionIds);

        var fallback = PermissionAccessMapper.GetAccessFromPermissions(profilePermissionIds);
        var counters = new FallbackCounters();

        foreach (var font in fontsByPostScriptName.Values)
        {
            // Each font is handled on its own; counters is the only state shared across the loop.
            ApplyFallbackToSingleFont(font, fallback, hasPermission75, counters);
        }

        logger.LogInformation(
            "[AssetAccess] ApplyFallbackToAll: applied [{Fallback}] to {Applied} non-3PF fonts, skipped {Skipped} 3PF (perm75), restricted {Restricted3pf} 3PF (perm73/74)",
            string.Join(", ", fallback), counters.Applied, counters.Skipped3pf, counters.Restricted3pf);
    }

    private void ApplyFallbackToSingleFont(
        InternalFontData font,
        HashSet<string> fallback,
        bool hasPermission75,
        FallbackCounters counters)
    {
        // Local fonts: always grant FULL_ACCESS regardless of permissions.
        // Permissions protect cloud assets only — local fonts bypass the permission scope.
        if (IsLocalFont(font))
        {
            // This is the same rule as in the early rules, so local fonts get FULL_ACCESS
            // whichever way the run ends.
            ReplaceAccesses(font,
                new HashSet<string>(StringComparer.Ordinal) { AccessIdMapper.FullAccess });

            logger.LogInformation(
                "[AssetAccess] LOCAL: '{PsName}' (MD5={Md5}) — granting FULL_ACCESS (local font bypasses permission scope)",
                font.PostScriptName, font.Md5 ?? "null");

            return;
        }

        // Third-party fonts never receive the generic fallback set.
        if (font.Is3pf == true)
        {
            ApplyFallbackToThirdPartyFont(font, hasPermission75, counters);

            return;
        }

        // Captured before the replace, for the before/after log.
        var existingAccesses = font.Accesses is { Count: > 0 }
            ? string.Join(", ", font.Accesses)
            : EmptyAccessesLabel;

        // Full permission fallback — REPLACE all accesses (clean)
        ReplaceAccesses(font, fallback);
        // Counts only non-3PF, non-local fonts.
        counters.Applied++;

        logger.LogInformation(
            "[AssetAccess-Fallback] REPLACE non-3PF '{PsName}' (MD5={Md5}, Is3pf={Is3pf}) — before=[{Before}], after=[{After}]",
            font.PostScriptName, font.Md5 ?? "null", font.Is3pf, existingAccesses, string.Join(", ", fallback));
    }

    private void ApplyFallbackToThirdPartyFont(
        InternalFontData font,
        bool hasPermission75,
        FallbackCounters counters)
    {
        // These fonts are left untouched and are not counted in any of the three counters, so the
        // summary log omits them.
        if (font.Accesses is null || font.Accesses.Count == 0)
        {
            logger.LogInformation(
                "[AssetAccess-Fallback] SKIP 3PF '{PsName}' (MD5={Md5}) — empty accesses, deleted/unavailable",
                font.PostScriptName, font.Md5 ?? "null");

            return;
        }

        // With perm 75, non-empty metadata accesses on a 3PF font are kept as they are.
        if (hasPermission75)
        {
            counters.Skipped3pf++;
            logger.LogInformation(
                "[AssetAccess-Fallback] KEEP 3PF '{PsName}' (MD5={Md5}, perm75) — metadata accesses=[{Accesses}]",
                font.PostScriptName, font.Md5 ?? "null", string.Join(", ", font.Accesses));

            return;
        }

        // Joined before the replace so the log can show the previous value.
        var existingAccesses = string.Join(", ", font.Accesses);

        // 3PF with perm 73/74 — 3PF fonts never get general access.
        // Replace with RESTRICTED_ACCESS instead of generic fallback.
        ReplaceAccesses(font,
            new HashSet<string>(StringComparer.Ordinal) { "RESTRICTED_ACCESS" });

        // Counts 3PF fonts downgraded under perm 73/74 only.
        counters.Restricted3pf++;
        logger.LogInformation(
            "[AssetAccess-Fallback] RESTRICT 3PF '{PsName}' (MD5={Md5}, perm73/74) — before=[{Before}], after=[RESTRICTED_ACCESS]",
            font.PostScriptName, font.Md5 ?? "null", existingAccesses);
    }

    /// <summary>
    /// Example: existing [A,B] merged with {B,C} gives [A,B,C]; an empty new set returns at once
    /// and leaves a null list as null.
    /// </summary>
    private static void MergeAccesses(InternalFontData font, HashSet<string> newAccesses)
    {
        if (newAccesses.Count == 0)
            return;

        // A null list is created only when there is something to add.
        font.Accesses ??= [];

        if (font.Accesses.Count == 0)
        {
            // No duplicate check is needed here because the source is already a set.
            font.Accesses.AddRange(newAccesses);
            return;
        }

        var existing = new HashSet<string>(font.Accesses, StringComparer.Ordinal);
        // HashSet.Add returns false for a value already present, so the Where keeps only levels
        // the font did not have.
        font.Accesses.AddRange(newAccesses.Where(existing.Add));
    }

    private static void ReplaceAccesses(InternalFontData font, HashSet<string> newAccesses)
    {
        // A new list is built each time, so fonts that are given the same shared fallback set
        // never share a list with it or with each other.
        font.Accesses = [.. newAccesses];
    }

    /// <summary>
    /// Checks whether the font comes from local storage (user machine),
    /// which always grants FULL_ACCESS regardless of permissions.
    /// <see cref="Quanero.Database.Contracts.Enums.FontSource.Local"/> = Local.
    /// </summary>
    private static bool IsLocalFont(InternalFontData font)
    {
        // Compares Source with the enum member's name ignoring case, so "local" and "LOCAL" both
        // count as local.
        return string.Equals(
            font.Source,
            nameof(FontSource.Local),
            StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Per-run tallies used only in the final summary log; a font counts in at most one of the
    /// assets, fallback and 3PF-kept counters.
    /// </summary>
    private sealed class EnrichmentRunState
    {
        public int EnrichedFromAssets { get; set; }

        public int InventoryBoosted { get; set; }

        public int EnrichedFromFallback { get; set; }

        public int Kept3pfMetadata { get; set; }
    }

    /// <summary>
    /// UseReplace defaults to false, which means merge; each path sets it only when the metadata
    /// must be discarded.
    /// </summary>
    private sealed class FontAccessMutation
    {
        public bool UseReplace { get; set; }

        /// <summary>
        /// Ordinal comparison keeps levels that differ only in case as separate entries.
        /// </summary>
        public HashSet<string> Mapped { get; } = new(StringComparer.Ordinal);
    }

    /// <summary>
    /// Tallies for the gate-exit fallback; empty-access 3PF skips and local fonts fall into none of
    /// them.
    /// </summary>
    private sealed class FallbackCounters
    {
        public int Applied { get; set; }

        public int Skipped3pf { get; set; }

        public int Restricted3pf { get; set; }
    }
}
