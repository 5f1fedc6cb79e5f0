using System.Linq;
using Akka.Actor;
using Akka.Event;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.FontStorage.Contracts.Models;
using Quanero.GraphQLClient.Contracts.Models;
using Quanero.Logger.Contracts;
using Quanero.NotificationService.Contracts.Models;
using Quanero.PluginManagement.Contracts;
using Quanero.PluginManagement.Contracts.Models;
using Quanero.Shareable.Actors;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Models;
using Quanero.PluginManagement.Services;
using Quanero.PluginManagement.Helpers;

namespace Quanero.PluginManagement.Actors;

public partial class DocumentOpenedEventActor : PluginEventActorBase, IWithUnboundedStash {
/// <summary>
/// Determines whether a font is "missing access" — i.e. the user has no permission to use it.
/// Missing-access tiers are exactly <c>CAN_REQUEST</c> and <c>RESTRICTED_ACCESS</c>; a font that
/// also carries <c>FULL_ACCESS</c> is permitted use.
/// </summary>
private static bool IsMissingAccessFont(InternalFontData font) {
    // Null or empty accesses are not treated as missing access, and FULL_ACCESS overrides any
    // restricting tier.
    if (font.Accesses == null || font.Accesses.Count == 0) return false;
    if (font.Accesses.Contains(AccessFullAccess, StringComparer.Ordinal)) return false;
    return font.Accesses.Contains(AccessCanRequest, StringComparer.Ordinal)
        || font.Accesses.Contains(AccessRestricted, StringComparer.Ordinal);
}

/// <summary>
/// Adds a font to the pending missing access info.
/// </summary>
private void AddToMissingAccess(InternalFontData font) {
    _pendingMissingAccessInfo ??= MissingAccessInfo.Empty();

    // CAN_REQUEST takes precedence over RESTRICTED_ACCESS. For example, ["CAN_REQUEST",
    // "RESTRICTED_ACCESS"] lands in the CAN_REQUEST group. Any font without CAN_REQUEST is grouped
    // as RESTRICTED_ACCESS.
    var accessType = (font.Accesses?.Contains(AccessCanRequest, StringComparer.Ordinal) == true)
        ? AccessCanRequest : AccessRestricted;

    var group = _pendingMissingAccessInfo.Data.FirstOrDefault(g => g.AccessType == accessType);
    if (group == null) {
        group = new MissingAccessGroup {
            AccessType = accessType,
            Fonts = new List<FontItem>()
        };
        _pendingMissingAccessInfo.Data.Add(group);
    }

    group.Fonts.Add(MessageParsingService.ConvertToFontItem(font));
    // Count is recomputed across all groups rather than incremented. For example, 2 CAN_REQUEST
    // fonts plus 3 RESTRICTED_ACCESS fonts give 5.
    _pendingMissingAccessInfo.Count = _pendingMissingAccessInfo.Data.Sum(g => g.Fonts.Count);
}

/// <summary>
/// Removes 3PF fonts that have no accesses from the toolkit list and moves them to the
/// pending unavailable fonts.
/// </summary>
private void Remove3pfDeletedFonts(Dictionary<string, InternalFontData> fontsByPostScriptName) {
    var removed = new List<string>();
    var removedFonts = new List<InternalFontData>();

    // Iterates over a snapshot because removing entries from the dictionary while enumerating it
    // directly would throw InvalidOperationException.
    foreach (var kvp in fontsByPostScriptName.ToList()) {
        var font = kvp.Value;
        // A null Is3pf is treated as not 3PF, so such fonts are never removed here.
        if (font.Is3pf == true) {
            if (font.Accesses == null || font.Accesses.Count == 0) {
                fontsByPostScriptName.Remove(kvp.Key);
                font.IsUnavailable = true;
                removed.Add(font.PostScriptName ?? "(null)");
                removedFonts.Add(font);
            }
        }
    }

    // Merging and logging happen only when at least one font was removed.
    if (removedFonts.Count > 0) {
        MergePendingUnavailableFonts(removedFonts);
        Logger.Info("[3PF-DELETED] Removed {0} 3PF font(s) with empty accesses (moved to unavailable): {1}",
            removed.Count, string.Join(", ", removed));
    }
}

/// <summary>
/// Enriches pending PS-conflict groups with access levels, either from the asset lookup
/// or from the fallback rules.
/// Called before PsConflict is forwarded to the client.
/// </summary>
private void EnrichPsConflictGroupsWithAccess() {
    if (_pendingPsConflictsInfo?.Data == null) {
        Logger.Info("[PS-CONFLICT-ACCESS] No conflict groups to enrich");
        return;
    }

    var hasPermission75 = _currentUserPermissionIds?.Contains(75) == true;
    // An empty lookup counts as absent, so every conflict item goes to the fallback rules.
    var hasAssetLookup = _assetVariationLookup is { Count: > 0 };
    var totalFontItems = _pendingPsConflictsInfo.Data.Sum(g => g.Fonts?.Count ?? 0);

    Logger.Info(
        "[PS-CONFLICT-ACCESS] Starting enrichment: groups={0}, totalFontItems={1}, hasAssetLookup={2} (entries={3}), hasPerm75={4}",
        _pendingPsConflictsInfo.Data.Count, totalFontItems, hasAssetLookup,
        _assetVariationLookup?.Count ?? 0, hasPermission75);

    var counters = new AccessEnrichmentCounters();

    foreach (var group in _pendingPsConflictsInfo.Data) {
        foreach (var fontItem in group.Fonts) {
            EnrichSingleConflictFontItem(fontItem, hasAssetLookup, hasPermission75, counters);
        }
    }

    Logger.Info(
        "[PS-CONFLICT-ACCESS] Enrichment complete: {FromAssets} from assets, {Restricted} fallback RESTRICTED, {Boosted} fallback inventory-boosted, {KeptMeta} fallback kept-metadata. hasPerm75={HasPerm75}",
        counters.EnrichedFromAssets, counters.FallbackRestricted, counters.FallbackInventoryBoosted, counters.FallbackKeptMetadata, hasPermission75);
}

/// <summary>
/// Re-stamps a font's accesses from the asset lookup, using the same per-font logic as
/// <see cref="EnrichPsConflictGroupsWithAccess"/>.
/// </summary>
private void ReapplyFontAccessFromLookup(InternalFontData font) {
    // With no lookup entries the font's accesses stay as they are. Unlike the conflict-group pass,
    // no fallback rule is applied here.
    if (_assetVariationLookup is not { Count: > 0 }) {
        return;
    }

    var fontItem = MessageParsingService.ConvertToFontItem(font);
    var hasPermission75 = _currentUserPermissionIds?.Contains(75) == true;
    var counters = new AccessEnrichmentCounters();
    // Passing true is valid because the lookup was just found non-empty. The counters are only
    // needed by the shared method and are discarded.
    EnrichSingleConflictFontItem(fontItem, true, hasPermission75, counters);
    font.Accesses = fontItem.Accesses;
    font.IsAccessRequested = fontItem.IsAccessRequested;
}

/// <summary>
/// Applies asset-derived or fallback access semantics for a single FontItem in a PsConflict group.
/// </summary>
private void EnrichSingleConflictFontItem(
    FontItem fontItem,
    bool hasAssetLookup,
    bool hasPermission75,
    AccessEnrichmentCounters counters) {
    List<VariationAssetRef>? matchingAssets = null;
    var lookupKey = VariationAssetLookupKey.Create(fontItem.Md5, fontItem.StyleId);
    // The null-forgiving dereference is reached only when hasAssetLookup is true and the key is
    // valid.
    var lookupFound = hasAssetLookup
        && lookupKey.IsValid
        && _assetVariationLookup!.TryGetValue(lookupKey, out matchingAssets);

    // The warning covers only the case of an MD5 without a StyleId. Such items still go through
    // the fallback below.
    if (!lookupFound && !string.IsNullOrEmpty(fontItem.Md5) && string.IsNullOrEmpty(fontItem.StyleId)) {
        Logger.Warning(
            "[PS-CONFLICT-ACCESS] Missing StyleId for MD5={0}, PsName={1} — skipping composite lookup, using fallback",
            fontItem.Md5 ?? "(null)", fontItem.PostScriptName ?? "(null)");
    }

    // Once the key is found in the lookup, the fallback never runs, even when asset enrichment
    // returns false. In that case the item keeps its current accesses unchanged.
    if (lookupFound && matchingAssets != null) {
        if (EnrichFontItemFromAssets(fontItem, matchingAssets, hasPermission75)) {
            counters.EnrichedFromAssets++;
        }
        return;
    }

    switch (ApplyFallbackAccess(fontItem, hasPermission75)) {
        case FallbackAccessOutcome.Restricted:
            counters.FallbackRestricted++;
            break;
        case FallbackAccessOutcome.InventoryBoosted:
            counters.FallbackInventoryBoosted++;
            break;
        case FallbackAccessOutcome.KeptMetadata:
            counters.FallbackKeptMetadata++;
            break;
    }
}

/// <summary>
/// Enriches a font item with access data from asset lookup.
/// Without perm75 and 3PF: the access is resolved by the third-party asset gate.
/// Without perm75 otherwise: the asset accesses REPLACE the metadata accesses.
/// With perm75: asset accesses are UNIONED with the metadata accesses, plus FULL_ACCESS for non-3PF.
/// </summary>
private bool EnrichFontItemFromAssets(
    FontItem fontItem,
    List<VariationAssetRef> assetRefs,
    bool hasPermission75) {
    // Assets with null AccessIds contribute nothing. Ids repeated across several assets are all
    // kept in the list.
    var accessIdList = assetRefs
        .Where(asset => asset.AccessIds != null)
        .SelectMany(asset => asset.AccessIds!)
        .ToList();

    var metaDisplay = fontItem.Accesses != null && fontItem.Accesses.Count > 0 ? string.Join(", ", fontItem.Accesses) : "empty";

    // A 3PF font without perm75 always ends with exactly one access value from the helper, and
    // counts as enriched even when no asset carries access ids.
    if (!hasPermission75 && fontItem.Is3pf)
    {
        var asset3pfResolved = AccessLevelHelper.ResolveThirdPartyAssetAccessForPerm7374(assetRefs, fontItem.Accesses);
        fontItem.Accesses = [asset3pfResolved];
        Logger.Info(
            "[PS-CONFLICT-ACCESS] 3PF perm73/74 ASSET-GATE: '{PsName}' MD5={Md5} — before=[{Before}], accessIds=[{AccessIds}], resolved=[{Resolved}]",
            fontItem.PostScriptName ?? "(null)", fontItem.Md5 ?? "(null)", metaDisplay,
            string.Join(", ", accessIdList), asset3pfResolved);
        return true;
    }

    var resolved = AccessIdMapper.MapAccessIds(accessIdList);

    // For a non-3PF font under perm75, FULL_ACCESS is always added, so the result is never empty
    // and the method returns true.
    if (hasPermission75 && !fontItem.Is3pf)
    {
        resolved.Add(AccessFullAccess);
    }
    // Reached with an empty result only when FULL_ACCESS was not added, for example a 3PF font
    // under perm75 whose asset ids map to nothing. The accesses are then left untouched and no
    // counter is incremented.
    if (resolved.Count == 0)
        return false;

    if (!hasPermission75)
    {
        // In replace mode the accesses taken from metadata are discarded entirely.
        fontItem.Accesses = resolved.ToList();
        Logger.Info(
            "[PS-CONFLICT-ACCESS] FOUND IN ASSET (perm73/74 REPLACE): '{PsName}' MD5={Md5} Is3pf={Is3pf} — before=[{Before}], assetAccess=[{Mapped}], final=[{Final}]",
            fontItem.PostScriptName ?? "(null)", fontItem.Md5 ?? "(null)", fontItem.Is3pf,
            metaDisplay, string.Join(", ", resolved), string.Join(", ", fontItem.Accesses!));
    }
    else
    {
        fontItem.Accesses ??= [];
        // seen.Add returns false for values already present, which also drops duplicates within
        // resolved. Existing order is kept and new values are appended. For example, [CAN_REQUEST]
        // merged with [FULL_ACCESS, CAN_REQUEST] gives [CAN_REQUEST, FULL_ACCESS].
        var seen = new HashSet<string>(fontItem.Accesses, StringComparer.Ordinal);
        foreach (var a in resolved.Where(seen.Add))
        {
            fontItem.Accesses.Add(a);
        }

        Logger.Info(
            "[PS-CONFLICT-ACCESS] FOUND IN ASSET (perm75 MERGE): '{PsName}' MD5={Md5} Is3pf={Is3pf} — before=[{Before}], assetAccess=[{Mapped}], final=[{Final}]",
            fontItem.PostScriptName ?? "(null)", fontItem.Md5 ?? "(null)", fontItem.Is3pf,
            metaDisplay, string.Join(", ", resolved), string.Join(", ", fontItem.Accesses!));
    }

    return true;
}

/// <summary>
/// Applies fallback access logic when asset lookup doesn't contain the font.
/// </summary>
private FallbackAccessOutcome ApplyFallbackAccess(FontItem fontItem, bool hasPermission75) {
    // Without perm75 the fallback overwrites any existing accesses with RESTRICTED_ACCESS alone,
    // whether or not the font is 3PF.
    if (!hasPermission75) {
        fontItem.Accesses = [AccessRestricted];
        Logger.Info("[PS-CONFLICT-ACCESS] FALLBACK (perm73/74): '{PsName}' MD5={Md5} — RESTRICTED (not in any list/folder)",
            fontItem.PostScriptName ?? "(null)", fontItem.Md5 ?? "(null)");
        return FallbackAccessOutcome.Restricted;
    }

    if (!fontItem.Is3pf) {
        fontItem.Accesses ??= [];
        if (!fontItem.Accesses.Contains(AccessFullAccess, StringComparer.Ordinal)) {
            fontItem.Accesses.Add(AccessFullAccess);
        }

        Logger.Info(
            "[PS-CONFLICT-ACCESS] FALLBACK (perm75 + non-3PF): '{PsName}' MD5={Md5} — FULL_ACCESS (inventory)",
            fontItem.PostScriptName ?? "(null)", fontItem.Md5 ?? "(null)");
        return FallbackAccessOutcome.InventoryBoosted;
    }

    // A 3PF font under perm75 keeps its metadata accesses, which may be null.
    Logger.Info("[PS-CONFLICT-ACCESS] FALLBACK (perm75 + 3PF): '{PsName}' MD5={Md5} — keeping metadata accesses=[{Accesses}]",
        fontItem.PostScriptName ?? "(null)", fontItem.Md5 ?? "(null)",
        fontItem.Accesses != null ? string.Join(", ", fontItem.Accesses) : "empty");
    return FallbackAccessOutcome.KeptMetadata;
}

/// <summary>
/// Resolves ViewOnly document PsConflicts by tagging fonts based on their availability:
/// - Already FULL_ACCESS → counted as available
/// - Otherwise → RESTRICTED_ACCESS is added
/// Conflict groups are preserved so the client can show an interactive conflict dialog.
/// </summary>
private void ResolveViewOnlyProjectConflicts() {
    if (_viewOnlyConflictPsNames == null || _viewOnlyConflictPsNames.Count == 0 ||
        _pendingPsConflictsInfo?.Data == null) {
        return;
    }

    var fullAccessCount = 0;
    var restrictedCount = 0;

    foreach (var group in _pendingPsConflictsInfo.Data) {
        // Only groups whose PsName is in the view-only set are tagged. All other groups are left
        // as they are.
        if (_viewOnlyConflictPsNames.Contains(group.PsName)) {
            foreach (var fontItem in group.Fonts) {
                // A FULL_ACCESS font is left unchanged even if it also carries RESTRICTED_ACCESS.
                // Fonts that were already restricted are still counted as restricted.
                if (fontItem.Accesses?.Contains(AccessFullAccess, StringComparer.Ordinal) == true) {
                    fullAccessCount++;
                } else {
                    fontItem.Accesses ??= [];
                    if (!fontItem.Accesses.Contains(AccessRestricted, StringComparer.Ordinal)) {
                        fontItem.Accesses.Add(AccessRestricted);
                    }

                    restrictedCount++;
                }
            }
        }
    }

    Logger.Info(
        "[PROJECT-FIRST] ViewOnly PsConflict access tagging: {0} font(s) with FULL_ACCESS, {1} font(s) with RESTRICTED_ACCESS",
        fullAccessCount, restrictedCount);
}

/// <summary>
/// Enriches fonts present on the system but absent from the catalog response,
/// or with incomplete/defaulted metadata, with metadata from the database.
/// Fonts with MD5 are enriched by MD5; for fonts without MD5 the activation records are
/// queried first, and the remaining ones fall back to PsName lookup.
/// </summary>
private async Task EnrichPresentFontsWithIncompleteMetadata(
    Dictionary<string, InternalFontData> allFonts,
    Dictionary<string, InternalFontData> fontsByPostScriptName) {
    try {
        // Only fonts not already keyed in fontsByPostScriptName are considered, and only when at
        // least one of the three conditions holds.
        var presentFonts = allFonts
            .Where(kvp => !fontsByPostScriptName.ContainsKey(kvp.Key)
                          && (HasIncompleteDisplayMetadata(kvp.Value) || Is3PfUnknown(kvp.Value) || MayBeUndetectedVariableFontWithMd5(kvp.Value)))
            .Select(kvp => kvp.Value)
            .ToList();

        if (presentFonts.Count == 0) return;

        Logger.Info("[ENRICH-PRESENT] Enriching {0} present font(s) with incomplete metadata to display or unknown Is3pf", presentFonts.Count);

        // Split by MD5 priority: fonts with MD5 use fast MD5 lookup, others use PsName
        var fontsWithMd5 = presentFonts.Where(f => !string.IsNullOrEmpty(f.Md5)).ToList();
        // Fonts with neither an MD5 nor a PostScript name fall into neither list and are never
        // enriched.
        var fontsWithPsNameOnly = presentFonts.Where(f => string.IsNullOrEmpty(f.Md5) && !string.IsNullOrEmpty(f.PostScriptName)).ToList();

        Logger.Info("[ENRICH-PRESENT] Split: MD5={0}, PsNameOnly={1}", fontsWithMd5.Count, fontsWithPsNameOnly.Count);

        // If we have fonts with PsName only, query activation records to get their MD5s
        if (fontsWithPsNameOnly.Count > 0) {
            Logger.Info("[ENRICH-PRESENT] Querying activation records for {0} PsName-only fonts", fontsWithPsNameOnly.Count);
            var activationDataByPsName = await QueryActivationRecordsForPresentFonts(fontsWithPsNameOnly);
            Logger.Info("[ENRICH-PRESENT] Query returned {0} activation record groups", activationDataByPsName.Count);

            // Populate MD5 for fonts that have activation records with a checksum value.
            // Fonts that stay MD5-less go through the PsName fallback below.
            if (activationDataByPsName.Count > 0) {
                // Sets Md5 on the same objects held in fontsWithPsNameOnly, so the filters below
                // see the populated values. Those filters depend on running after this call.
                PopulateMd5FromActivationRecords(fontsWithPsNameOnly, activationDataByPsName);
            }
        }

        // Re-evaluate fonts with MD5 after activation record query
        // Fonts that now have MD5 are added to MD5 enrichment, fonts still without MD5 stay in PsName fallback
        var combinedFontsWithMd5 = new List<InternalFontData>();
        combinedFontsWithMd5.AddRange(fontsWithMd5);
        combinedFontsWithMd5.AddRange(fontsWithPsNameOnly.Where(f => !string.IsNullOrEmpty(f.Md5)));

        Logger.Info("[ENRICH-PRESENT] Combined fonts with MD5: {0} (original: {1}, populated: {2})",
            combinedFontsWithMd5.Count, fontsWithMd5.Count, fontsWithPsNameOnly.Count(f => !string.IsNullOrEmpty(f.Md5)));

        // Enrich fonts with MD5 (including those populated from activation records)
        if (combinedFontsWithMd5.Count > 0) {
            Logger.Info("[ENRICH-PRESENT] Starting MD5-based enrichment for {0} fonts", combinedFontsWithMd5.Count);
            await EnrichByMd5Async(combinedFontsWithMd5, fontsByPostScriptName);
            Logger.Info("[ENRICH-PRESENT] MD5-based enrichment completed");
        }

        // Enrich fonts without MD5 via PsName fallback, skipping those excluded from catalog PsName enrichment
        var fontsNeedingPsNameFallback = fontsWithPsNameOnly
            .Where(f => string.IsNullOrEmpty(f.Md5))
            .Where(f => !ShouldSkipCatalogPsNameEnrichment(f))
            .ToList();

        if (fontsNeedingPsNameFallback.Count > 0) {
            Logger.Warning("[ENRICH-PRESENT-FALLBACK] {0} fonts still without MD5 - falling back to PsName enrichment", fontsNeedingPsNameFallback.Count);
            Logger.Warning("[ENRICH-PRESENT-FALLBACK] PsNames without MD5: {0}", string.Join(", ", fontsNeedingPsNameFallback.Select(f => f.PostScriptName ?? "(null)")));
            await EnrichByPsNameAsync(fontsNeedingPsNameFallback, fontsByPostScriptName, false);
            Logger.Info("[ENRICH-PRESENT-FALLBACK] PsName fallback enrichment completed");
        }
    } catch (Exception ex) {
        // All exceptions are swallowed. Fonts keep whatever changes were made before the failure,
        // so enrichment can be partial.
        Logger.Warning(ex, "[ENRICH-PRESENT] Present font metadata enrichment failed, continuing without");
    }
}

/// <summary>
/// Whitespace-only values count as missing. Unlike HasIncompleteEnrichment, FamilyId is not checked
/// here.
/// </summary>
private static bool HasIncompleteDisplayMetadata(InternalFontData font) =>
    string.IsNullOrWhiteSpace(font.Family)
    || string.IsNullOrWhiteSpace(font.Face)
    || string.IsNullOrWhiteSpace(font.Version)
    || string.IsNullOrWhiteSpace(font.FontType)
    || string.IsNullOrWhiteSpace(font.StyleId);

/// <summary>
/// Only null means unknown. An explicit false is a known value.
/// </summary>
private static bool Is3PfUnknown(InternalFontData font) =>
    font.Is3pf is null;

/// <summary>
/// Enriches extracted fonts with metadata from the project's metadata list.
/// Matches fonts by MD5 and overlays project metadata onto extracted fonts.
/// </summary>
private void EnrichFromProjectMetadata(Dictionary<string, InternalFontData> fontsByPostScriptName) {
    if (_projectMetadataByMd5 == null || _projectMetadataByMd5.Count == 0) {
        return;
    }

    var enrichedCount = 0;
    foreach (var font in fontsByPostScriptName.Values) {
        // Fonts without an MD5 can never match project metadata.
        if (!string.IsNullOrEmpty(font.Md5) && _projectMetadataByMd5.TryGetValue(font.Md5, out var metadata)) {
            EnrichFontFromMetadata(font, metadata);
            enrichedCount++;
        }
    }

    Logger.Info("[PROJECT-ENRICH] Enriched {0}/{1} fonts from project metadata", enrichedCount, fontsByPostScriptName.Count);
}

/// <summary>
/// Returns true when the font is still missing at least one display-relevant
/// property or its family id after enrichment attempts.
/// </summary>
private static bool HasIncompleteEnrichment(InternalFontData font) =>
    string.IsNullOrWhiteSpace(font.Family)
    || string.IsNullOrWhiteSpace(font.Face)
    || string.IsNullOrWhiteSpace(font.Version)
    || string.IsNullOrWhiteSpace(font.FontType)
    || string.IsNullOrWhiteSpace(font.StyleId)
    || string.IsNullOrWhiteSpace(font.FamilyId);
}
