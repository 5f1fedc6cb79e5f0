/*
 * Fills in catalog metadata for fonts found in an opened document, using two lookups: one by
 * PostScript name and one by MD5. The PsName path fetches metadata in batches and prunes deleted
 * third-party (3PF) variations. In tracking mode it then records PsNames with several variations
 * in shared conflict fields (_allMetadataVariations, _allVariationsForConflicts,
 * _psNameConflictPsNames). After applying the data, it sends fonts that now have an MD5 but are
 * still flagged by HasIncompleteEnrichment through the MD5 path. The MD5 path picks one catalog
 * variation per font from document hints, or defers ambiguous fonts into the same conflict fields.
 * Separately, activation records can supply an MD5 for fonts known only by PostScript name. Fetch
 * failures and exceptions are logged and swallowed.
 */
using Akka.Actor;
using Akka.Event;
using Microsoft.Extensions.Logging.Abstractions;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.FontStorage.Contracts.ActorMessages;
using Quanero.Logger.Contracts;
using Quanero.PluginManagement.Contracts;
using Quanero.PluginManagement.Contracts.Helpers;
using Quanero.PluginManagement.Contracts.Models;
using Quanero.PluginManagement.Helpers;
using Quanero.PluginManagement.Interfaces;
using Quanero.Shareable.Contracts.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

#nullable enable

namespace Quanero.PluginManagement.Actors;

public partial class DocumentOpenedEventActor : PluginEventActorBase
{
    /// <summary>
    /// Populates MD5 in fonts from activation records.
    /// Handles multiple activated variations by preferring the most recently used.
    /// </summary>
    internal void PopulateMd5FromActivationRecords(
        List<InternalFontData> fontsWithPsNameOnly,
        Dictionary<string, IList<FontActivationRecord>> activationRecords)
    {
        // Tallies of per-font outcomes; a PopulatedMultiple result counts toward both
        // populatedCount and multipleVariationsCount, so populatedCount is every font that
        // received an MD5.
        int populatedCount = 0;
        int multipleVariationsCount = 0;
        int noActivatedStateCount = 0;
        int noRecordsCount = 0;

        Logger.Info(
            "[ENRICH-MD5-POPULATION] Starting MD5 population for {0} fonts",
            fontsWithPsNameOnly.Count);

        // Fonts are handled one at a time; the helper assigns font.Md5 in place and reports which
        // case applied.
        foreach (var font in fontsWithPsNameOnly)
        {
            switch (PopulateMd5ForSingleFont(font, activationRecords))
            {
                case Md5PopulationResult.Populated:
                    populatedCount++;
                    break;
                case Md5PopulationResult.PopulatedMultiple:
                    populatedCount++;
                    multipleVariationsCount++;
                    break;
                case Md5PopulationResult.NoActivatedState:
                    noActivatedStateCount++;
                    break;
                case Md5PopulationResult.NoRecords:
                    noRecordsCount++;
                    break;
                // A font without a PostScriptName lands in no tally, so the counts can sum to less
                // than the list size.
                case Md5PopulationResult.Skipped:
                    break;
            }
        }

        Logger.Info(
            "[ENRICH-MD5-POPULATION] Completed: {0}/{1} fonts populated with MD5",
            populatedCount,
            fontsWithPsNameOnly.Count);

        Logger.Info(
            "[ENRICH-MD5-POPULATION] Completed: {0}/{1} fonts populated with MD5",
            populatedCount,
            fontsWithPsNameOnly.Count);
    }

    /// <summary>
    /// Assigns font.Md5 only for the Populated and PopulatedMultiple results; every other result
    /// leaves the font's existing Md5 as it was.
    /// </summary>
    private Md5PopulationResult PopulateMd5ForSingleFont(
        InternalFontData font,
        Dictionary<string, IList<FontActivationRecord>> activationRecords)
    {
        if (string.IsNullOrEmpty(font.PostScriptName))
        {
            Logger.Warning("[ENRICH-MD5-POPULATION] Skipping font with null/empty PostScriptName");
            return Md5PopulationResult.Skipped;
        }

        // Lookup uses the dictionary's own key comparer; a missing key and an empty record list
        // are both reported as NoRecords.
        if (!activationRecords.TryGetValue(font.PostScriptName, out var records)
            || records.Count == 0)
        {
            Logger.Warning(
                "[ENRICH-MD5-POPULATION] PsName={0}: No activation records found (may be system/embedded font)",
                font.PostScriptName);
            return Md5PopulationResult.NoRecords;
        }

        Logger.Debug(
            "[ENRICH-MD5-POPULATION] PsName={0}: Found {1} total activation records",
            font.PostScriptName,
            records.Count);

        // Only Activated records qualify, sorted newest LastUserActionTime first so index 0 is the
        // most recently used variation; for example, activated records at 10:00 and 12:00 give the
        // 12:00 record's FontMd5. OrderByDescending is stable, so equal times keep their original
        // order.
        var activatedRecords = records
            .Where(r => r.State == FontActivationState.Activated)
            .OrderByDescending(r => r.LastUserActionTime)
            .ToList();

        if (activatedRecords.Count == 0)
        {
            Logger.Warning(
                "[ENRICH-MD5-POPULATION] PsName={0}: Found {1} activation records but none in Activated state (States: {2})",
                font.PostScriptName,
                records.Count,
                string.Join(", ", records.Select(r => r.State.ToString()).Distinct()));
            return Md5PopulationResult.NoActivatedState;
        }

        var selectedRecord = activatedRecords[0];
        font.Md5 = selectedRecord.FontMd5;

        if (activatedRecords.Count > 1)
        {
            Logger.Info(
                "[ENRICH-MD5-POPULATION] PsName={0}: Multiple activated variations ({1}), " +
                "selected most recent MD5={2} (LastUserActionTime={3:yyyy-MM-dd HH:mm:ss})",
                font.PostScriptName,
                activatedRecords.Count,
                selectedRecord.FontMd5,
                selectedRecord.LastUserActionTime);

            // Logs at most two skipped variations (indices 1 and 2): with five activated records
            // only the second and third appear.
            for (int i = 1; i < activatedRecords.Count && i < 3; i++)
            {
                var otherRecord = activatedRecords[i];
                Logger.Debug(
                    "[ENRICH-MD5-POPULATION]   → Skipped variation: MD5={0}, LastUserActionTime={1:yyyy-MM-dd HH:mm:ss}",
                    otherRecord.FontMd5,
                    otherRecord.LastUserActionTime);
            }

            return Md5PopulationResult.PopulatedMultiple;
        }

        Logger.Debug(
            "[ENRICH-MD5-POPULATION] PsName={0}: Single activated variation, MD5={1}",
            font.PostScriptName,
            font.Md5);

        return Md5PopulationResult.Populated;
    }

    /// <summary>
    /// Returns true when the font was enriched or deferred to PsName conflict resolution, and false
    /// after HandleMissingMetadata when no usable variation exists. EnrichByMd5Async counts the
    /// true results as enriched.
    /// </summary>
    private bool TryApplyMd5CatalogEntry(
        InternalFontData font,
        FetchFontMetaDataByMdFivesResponse? md5Response,
        Dictionary<string, InternalFontData> fontsByPostScriptName)
    {
        // The only caller passes a response it has already checked is non-null with no Exception.
        var variations = md5Response.GetVariationsByMd5(font.Md5);
        if (variations == null)
        {
            Logger.Warning(
                "[MD5-VARIATION-SELECT] No catalog variations for MD5={0}, PsName={1}",
                font.Md5,
                font.PostScriptName ?? "null");

            HandleMissingMetadata(font, fontsByPostScriptName);

            return false;
        }

        // Materialized once so the variations are not enumerated repeatedly below; an existing
        // array is reused as is.
        FontMetaData[] variationArray = variations as FontMetaData[] ?? variations.ToArray();
        if (variationArray.Length > 1)
        {
            Logger.Info(
                "[MD5-VARIATION-SELECT] PsName={0}, MD5={1}: {2} candidate(s) [{3}]; document hints StyleId={4}, Is3pf={5}",
                font.PostScriptName ?? "null",
                font.Md5,
                variationArray.Length,
                FontMetaDataVariationHelper.FormatVariationSummaryForLog(variationArray),
                font.StyleId ?? "null",
                font.Is3pf?.ToString() ?? "null");
        }

        (string? hintStyleId, bool? hintIs3pf) = Quanero.PluginManagement.Contracts.Helpers.VariationIdentityHelper
            .GetCatalogDisambiguationHints(font);

        // The style and 3PF hints come from the document font; a null result means no single
        // variation could be chosen.
        FontMetaData? metadata = FontMetaDataVariationHelper.SelectBestVariation(
            variationArray,
            font.PostScriptName,
            hintIs3pf,
            hintStyleId);

        if (metadata == null)
        {
            // Fallback after a failed selection: deleted 3PF variations are removed. Zero
            // survivors counts as missing metadata, one survivor is applied directly, and two or
            // more are deferred.
            List<FontMetaData> selectable = FilterDeleted3pfVariations(variationArray);
            if (selectable.Count == 0)
            {
                Logger.Warning(
                    "[MD5-VARIATION-SELECT] No usable catalog variations for PsName={0}, MD5={1} after filtering; candidates=[{2}]",
                    font.PostScriptName ?? "null",
                    font.Md5,
                    FontMetaDataVariationHelper.FormatVariationSummaryForLog(variationArray));

                HandleMissingMetadata(font, fontsByPostScriptName);
                return false;
            }

            if (selectable.Count == 1)
            {
                Logger.Info(
                    "[MD5-VARIATION-SELECT] Single remaining candidate for PsName={0}, MD5={1} → Is3pf={2}, StyleId={3}",
                    font.PostScriptName ?? "null",
                    font.Md5,
                    selectable[0].Is3pf,
                    selectable[0].StyleId ?? "");

                // The single survivor goes through OverwriteVariationIdentity, the same path used
                // when a selection is made among several variations.
                Quanero.PluginManagement.Contracts.Helpers.VariationIdentityHelper.OverwriteVariationIdentity(
                    font,
                    selectable[0]);

                return true;
            }

            // Fonts without a PostScriptName cannot be keyed into the conflict maps, so they are
            // only logged. The maps are created lazily, the variation map with ordinal keys and
            // the name set case-insensitive. Plain assignment replaces any list stored earlier for
            // the same PsName, whereas DetectPsNameConflicts keeps the first.
            if (!string.IsNullOrEmpty(font.PostScriptName))
            {
                _allVariationsForConflicts ??= new Dictionary<string, List<FontMetaData>>(StringComparer.Ordinal);
                _allVariationsForConflicts[font.PostScriptName] = selectable;

                _psNameConflictPsNames ??= new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                _psNameConflictPsNames.Add(font.PostScriptName);
            }

            Logger.Info(
                "[MD5-VARIATION-SELECT] Deferred PsName={0}, MD5={1} to PsConflict ({2} candidate(s) [{3}]); hints StyleId={4}, Is3pf={5}",
                font.PostScriptName ?? "null",
                font.Md5,
                selectable.Count,
                FontMetaDataVariationHelper.FormatVariationSummaryForLog(selectable),
                font.StyleId ?? "null",
                font.Is3pf?.ToString() ?? "null");

            // A deferred font still returns true, so the caller's enriched count includes it.
            return true;
        }

        if (variationArray.Length > 1)
        {
            Logger.Info(
                "[MD5-VARIATION-SELECT] Selected for PsName={0}, MD5={1} → catalog Is3pf={2}, StyleId={3}, Accesses=[{4}]",
                font.PostScriptName ?? "null",
                font.Md5,
                metadata.Is3pf,
                metadata.StyleId ?? "",
                string.Join(", ", metadata.Accesses));
        }

        // Captured before the update so a FontType change made by either branch below can be
        // logged.
        string? previousFontType = font.FontType;

        // A catalog entry with several variations overwrites the font's variation identity; an
        // entry with one variation goes through EnrichFontFromMetadata, even though it also passed
        // through SelectBestVariation.
        if (variationArray.Length > 1)
        {
            Quanero.PluginManagement.Contracts.Helpers.VariationIdentityHelper.OverwriteVariationIdentity(
                font,
                metadata);
        }
        else
        {
            EnrichFontFromMetadata(font, metadata);
        }

        if (previousFontType != font.FontType)
        {
            Logger.Info(
                "[METADATA-MAPPING] MD5-Enrichment: PsName={0}, MD5={1}: Metadata FontFormat='{2}' → FontType='{3}' (was: '{4}')",
                font.PostScriptName ?? "null",
                metadata.FontMd5 ?? "null",
                metadata.FontFormat ?? "null",
                font.FontType ?? "null",
                previousFontType ?? "null");
        }

        return true;
    }

    /// <summary>
    /// Second pass after the PsName lookup: only fonts that gained a non-empty MD5 and that
    /// HasIncompleteEnrichment still flags are sent to the MD5 catalog lookup. logTag only labels
    /// the log line.
    /// </summary>
    private async Task EnrichCatalogByMd5ForPsNameResolvedFontsAsync(
        List<InternalFontData> fontsFromPsNameLookup,
        Dictionary<string, InternalFontData> fontsByPostScriptName,
        string logTag)
    {
        List<InternalFontData> fontsNeedingCatalogEnrichment = fontsFromPsNameLookup
            .Where(f => !string.IsNullOrEmpty(f.Md5))
            .Where(HasIncompleteEnrichment)
            .ToList();

        if (fontsNeedingCatalogEnrichment.Count == 0)
            return;

        Logger.Info(
            "[{0}] {1} font(s) resolved MD5 from PsName lookup but need MD5 catalog enrichment",
            logTag,
            fontsNeedingCatalogEnrichment.Count);

        await EnrichByMd5Async(fontsNeedingCatalogEnrichment, fontsByPostScriptName);
    }

    private async Task EnrichByMd5Async(
        List<InternalFontData> fontsWithMd5,
        Dictionary<string, InternalFontData> fontsByPostScriptName)
    {
        // An empty list returns before any fetch is issued.
        if (fontsWithMd5.Count == 0)
            return;

        try
        {
            // Md5 is non-empty here because the caller filtered on it; Distinct (case-sensitive)
            // fetches each MD5 once even when several fonts share it.
            var distinctMd5s = fontsWithMd5
                .Select(f => f.Md5!)
                .Distinct()
                .ToArray();

            // The fetcher receives the configured batch size and a 15-second time span; a timeout
            // or any other exception is caught below.
            var md5Response = await _batchedMetadataFetcher.FetchMetaDataByMdFivesInBatchesAsync(
                distinctMd5s,
                _metadataBatchSize,
                TimeSpan.FromSeconds(15));

            LogMetadataResponseJson("[ENRICH-MD5-RESPONSE] Complete response structure:", md5Response);

            if (md5Response != null && md5Response.Exception == null)
            {
                LogMetadataResponseJson("[ENRICH-MD5-RESPONSE] FontMetaDataByMd5Five:", md5Response.FontMetaDataByMd5Five);

                // Count runs the predicate for every font, because it does not stop early, so each
                // font is enriched or deferred as a side effect. enrichedCount is the number that
                // returned true.
                int enrichedCount = fontsWithMd5.Count(font => TryApplyMd5CatalogEntry(font, md5Response, fontsByPostScriptName));

                Logger.Info(
                    "[ENRICH-MD5] Enriched {0}/{1} fonts from {2} metadata entries",
                    enrichedCount,
                    fontsWithMd5.Count,
                    md5Response.FontMetaDataByMd5Five.Count);

                // Logs every font in the batch, whether or not it was enriched.
                foreach (var font in fontsWithMd5)
                {
                    Logger.Info(
                        "[ENRICH-MD5] Enriched font: {0}, MD5: {1}, PostScriptName: {2}",
                        font.PostScriptName ?? "(null)",
                        font.Md5 ?? "(null)",
                        font.FontSenseId ?? "(null)");
                }
            }
            else
            {
                Logger.Warning(
                    "[ENRICH-MD5] Fetch FAILED: {0}",
                    md5Response?.Exception?.Message ?? "unknown error");
            }
        }
        catch (Exception ex)
        {
            // Enrichment is best effort: fonts stay as they were, and unlike the PsName path no
            // conflict state is reset here.
            Logger.Warning(ex, "[ENRICH-MD5] Timed out or failed, continuing without enrichment");
        }
    }

    /// <summary>
    /// Reassigning the parameter builds a new filtered list, so the caller's list is unchanged.
    /// With updateConflictTracking false, the conflict fields are neither updated nor reset.
    /// </summary>
    private async Task EnrichByPsNameAsync(List<InternalFontData> fontsWithPsNameOnly, Dictionary<string, InternalFontData> fontsByPostScriptName, bool updateConflictTracking = true)
    {
        fontsWithPsNameOnly = fontsWithPsNameOnly
            .Where(f => !ShouldSkipCatalogPsNameEnrichment(f))
            .ToList();
        if (fontsWithPsNameOnly.Count == 0) return;

        try
        {
            // Distinct collapses fonts that share a PostScript name into one requested name.
            var psNames = fontsWithPsNameOnly
                .Select(f => f.PostScriptName!)
                .Distinct()
                .ToArray();

            var psResponse = await _batchedMetadataFetcher.FetchMetaDataByPsNamesInBatchesAsync(
                psNames,
                _metadataBatchSize,
                TimeSpan.FromSeconds(15));

            LogMetadataResponseJson("[ENRICH-PSNAME-RESPONSE] Complete response structure:", psResponse);

            if (psResponse != null && psResponse.Exception == null)
            {
                await ProcessSuccessfulPsNameEnrichmentAsync(
                    fontsWithPsNameOnly,
                    fontsByPostScriptName,
                    psResponse,
                    updateConflictTracking);
            }
            else
            {
                // A null response or one carrying an Exception is treated like a thrown failure.
                HandleFailedPsNameEnrichment(psResponse, updateConflictTracking);
            }
        }
        catch (Exception ex)
        {
            Logger.Warning(ex, "[ENRICH-PSNAME] Timed out or failed, continuing without enrichment");
            // In tracking mode a thrown failure resets the conflict state, just as a failed
            // response does.
            ResetPsNameConflictStateIfTracking(updateConflictTracking);
        }
    }

    private async Task ProcessSuccessfulPsNameEnrichmentAsync(
        List<InternalFontData> fontsWithPsNameOnly,
        Dictionary<string, InternalFontData> fontsByPostScriptName,
        FetchFontMetaDataByPsNamesResponse psResponse,
        bool updateConflictTracking)
    {
        Logger.Info(
            "[ENRICH-PSNAME-RESPONSE] Received {0} PsName group(s)",
            psResponse.FontMetaDataByPsName.Count);

        LogMetadataResponseJson(
            "[ENRICH-PSNAME-RESPONSE] FontMetaDataByPsName:",
            psResponse.FontMetaDataByPsName);

        // Pruning runs before conflict detection and before enrichment, so deleted 3PF variations
        // neither create conflicts nor get applied. For example, a PsName with one live and one
        // deleted 3PF variation drops to a single entry and is no longer a conflict.
        int deleted3pfPruned = FilterDeleted3pfFromPsNameResponse(psResponse);
        if (deleted3pfPruned > 0)
        {
            Logger.Info(
                "[3PF-DELETED] Pruned {0} deleted 3PF variation(s) from PsName metadata response",
                deleted3pfPruned);
        }

        string mergeLogTag = ApplyPsNameMetadataFromResponse(
            fontsWithPsNameOnly,
            fontsByPostScriptName,
            psResponse,
            updateConflictTracking);

        LogEnrichedPsNameFonts(fontsWithPsNameOnly, mergeLogTag);

        // The tag tells the MD5 pass apart in logs by tracking mode.
        string catalogLogTag = updateConflictTracking ? "ENRICH-PSNAME-MD5" : "ENRICH-PSNAME-PRESENT-MD5";
        // Runs after the PsName data is applied, so MD5s set by that step are visible to the
        // filter.
        await EnrichCatalogByMd5ForPsNameResolvedFontsAsync(
            fontsWithPsNameOnly,
            fontsByPostScriptName,
            catalogLogTag);
    }

    private string ApplyPsNameMetadataFromResponse(
        List<InternalFontData> fontsWithPsNameOnly,
        Dictionary<string, InternalFontData> fontsByPostScriptName,
        FetchFontMetaDataByPsNamesResponse psResponse,
        bool updateConflictTracking)
    {
        // Conflict detection happens only in tracking mode and before the fonts are enriched from
        // the same response.
        if (updateConflictTracking)
            DetectPsNameConflicts(psResponse);

        int enrichedCount = EnrichFontsFromPsNameResponse(
            fontsWithPsNameOnly,
            psResponse,
            fontsByPostScriptName);

        if (updateConflictTracking)
        {
            Logger.Info(
                "[ENRICH-PSNAME] Enriched {0}/{1} fonts from {2} unique PsNames, {3} PsName conflict(s)",
                enrichedCount,
                fontsWithPsNameOnly.Count,
                psResponse.FontMetaDataByPsName.Count,
                _psNameConflictPsNames!.Count);
            return "[ENRICH-PSNAME]";
        }

        Logger.Info(
            "[ENRICH-PSNAME-PRESENT] Enriched {0}/{1} fonts from {2} unique PsNames (conflict tracking skipped)",
            enrichedCount,
            fontsWithPsNameOnly.Count,
            psResponse.FontMetaDataByPsName.Count);
        // The returned tag is used to prefix the per-font log lines.
        return "[ENRICH-PSNAME-PRESENT]";
    }

    private void LogEnrichedPsNameFonts(
        IReadOnlyList<InternalFontData> fontsWithPsNameOnly,
        string tag)
    {
        foreach (var font in fontsWithPsNameOnly)
        {
            Logger.Info(
                "{0} Enriched font: {1}, MD5: {2}, FontSenseId: {3}",
                tag,
                font.PostScriptName ?? "(null)",
                font.Md5 ?? "(null)",
                font.FontSenseId ?? "(null)");
        }
    }

    private void HandleFailedPsNameEnrichment(
        FetchFontMetaDataByPsNamesResponse? psResponse,
        bool updateConflictTracking)
    {
        Logger.Warning(
            "[ENRICH-PSNAME] Fetch FAILED: {0}",
            psResponse?.Exception?.Message ?? "unknown error");

        ResetPsNameConflictStateIfTracking(updateConflictTracking);
    }

    private void ResetPsNameConflictStateIfTracking(bool updateConflictTracking)
    {
        // Without tracking, the conflict state from an earlier call is left intact.
        if (!updateConflictTracking)
            return;

        // The replacements are created with the default case-sensitive comparer, and the ??=
        // initializers elsewhere will not recreate them, so lookups stay case-sensitive after a
        // reset.
        _psNameConflictPsNames = new HashSet<string>();
        _allVariationsForConflicts = new Dictionary<string, List<FontMetaData>>();
        _allMetadataVariations = new Dictionary<string, List<FontMetaData>>();
    }

    /// <summary>
    /// A deleted 3PF variation is flagged Is3pf but has no accesses.
    /// </summary>
    private static bool IsDeleted3pfVariation(FontMetaData meta)
        => meta.Is3pf && (meta.Accesses == null || meta.Accesses.Count == 0);

    /// <summary>
    /// Returns a new list and leaves the input untouched; variations not flagged Is3pf are always
    /// kept.
    /// </summary>
    private static List<FontMetaData> FilterDeleted3pfVariations(IEnumerable<FontMetaData> variations)
        => variations.Where(v => !IsDeleted3pfVariation(v)).ToList();

    private static int FilterDeleted3pfFromPsNameResponse(FetchFontMetaDataByPsNamesResponse psResponse)
    {
        int pruned = 0;
        // Entries are snapshotted with ToList before each value is replaced in the loop. A PsName
        // whose variations are all deleted stays as a key with an empty list; e.g. three
        // variations with one deleted add 1 to pruned.
        foreach (var kvp in psResponse.FontMetaDataByPsName.ToList())
        {
            int before = kvp.Value.Count;
            psResponse.FontMetaDataByPsName[kvp.Key] = FilterDeleted3pfVariations(kvp.Value);
            pruned += before - psResponse.FontMetaDataByPsName[kvp.Key].Count;
        }

        return pruned;
    }

    /// <summary>
    /// Records the metadata variations per PsName and flags PsNames that have
    /// multiple variations (and are not handled by the project) as conflicts.
    /// </summary>
    private void DetectPsNameConflicts(FetchFontMetaDataByPsNamesResponse psResponse)
    {
        _allMetadataVariations ??= new Dictionary<string, List<FontMetaData>>(StringComparer.Ordinal);
        foreach (var kvp in psResponse.FontMetaDataByPsName)
        {
            // Replace instead of TryAdd to preserve latest enrichment data across batches
            _allMetadataVariations[kvp.Key] = kvp.Value;
        }

        _allVariationsForConflicts ??= new Dictionary<string, List<FontMetaData>>(StringComparer.Ordinal);
        foreach (var kvp in psResponse.FontMetaDataByPsName)
        {
            // Only PsNames with more than one variation after pruning, and not project-handled,
            // qualify. TryAdd keeps the first list seen for a PsName, while _allMetadataVariations
            // above keeps the latest.
            if (kvp.Value.Count > 1 && !IsProjectHandledPsName(kvp.Key))
            {
                // Multiple variations with same PsName → store full variation list for later selection
                _allVariationsForConflicts.TryAdd(kvp.Key, kvp.Value);
            }
        }

        _psNameConflictPsNames ??= new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        // Walks the whole conflict map, so lists added by earlier batches or by the MD5 deferral
        // path also land in the set; nothing is removed from the set here.
        foreach (var kvp in _allVariationsForConflicts)
        {
            if (kvp.Value.Count > 1)
                _psNameConflictPsNames.Add(kvp.Key);
        }
    }

    /// <summary>
    /// Select the best FontMetaData entry for enrichment from multiple variations sharing the same PsName.
    /// The variation with the preferred MD5 wins; otherwise the first non-expired, available one;
    /// otherwise the first entry.
    /// </summary>
    private static FontMetaData SelectBestMetadataForEnrichment(
        List<FontMetaData> metaList,
        string? preferredMd5 = null)
    {
        // MD5 first — the MD5 identifies the exact font variation.
        if (!string.IsNullOrEmpty(preferredMd5))
        {
            // The MD5 comparison ignores case, so a preferred "ab12" matches a catalog "AB12".
            var md5Match = metaList.FirstOrDefault(m =>
                string.Equals(m.FontMd5, preferredMd5, StringComparison.OrdinalIgnoreCase));
            if (md5Match != null)
                return md5Match;
        }

        // Multiple metadata without MD5 match: non-expired, available metadata first, then the first entry.
        if (metaList.Count > 1)
        {
            // A candidate must be both unexpired and available; for [expired, valid] the second is
            // returned, and if none qualifies the first entry is used. An empty list reaches
            // metaList[0] and throws, so callers must pass at least one entry.
            var nonExpired = metaList.FirstOrDefault(m =>
                !FontExpiryHelper.IsExpired(m.ExpiryDate) && !m.IsUnavailable);
            if (nonExpired != null)
                return nonExpired;
            return metaList[0];
        }

        // Single metadata = no ambiguity
        return metaList[0];
    }
}
