using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using Akka.Actor;
using Akka.Event;
using Quanero.Audit.Services;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.FontStorage.Contracts.ActorMessages;
using Quanero.FontStorage.Contracts.Models;
using Quanero.GraphQLClient.Contracts.Models;
using Quanero.HelperServiceBridge.Contracts.ActorMessages;
using Quanero.PluginManagement.Contracts.Helpers;
using Quanero.PluginManagement.Contracts.Interfaces;
using Quanero.PluginManagement.Contracts.Models;
using Quanero.PluginManagement.Interfaces;
using Quanero.PluginManagement.Services;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Sync.Contracts.Models;
using FontItem = Quanero.PluginManagement.Contracts.Models.FontItem;

namespace Quanero.PluginManagement.Actors;

/// <summary>
/// Handles DocumentOpenedEvent - the critical path for font activation on document open.
/// Orchestrates: deactivate all -> request fonts from Plugin2 -> activate -> respond to Plugin.
/// </summary>
public partial class DocumentOpenedEventActor : PluginEventActorBase, IWithUnboundedStash
{
    #region Font Logging Helpers (Temporary - Debug Font References)

    /// <summary>
    /// Attempts to emit the <c>LICENSING.02</c> missing-font outcome event (<c>FontResolved</c> or
    /// <c>NotFound</c>) the first time activation actually runs after a missing-font document-open
    /// has been detected. Deferred from <see cref="HandleMissingAccessFonts"/> so the missing-font
    /// block is not ordered before any medium-risk confirmation. Guarded by
    /// <see cref="_missingFontOutcomeAuditEmitted"/>; safe to call from any number of activation
    /// paths (smart, project-based KeepExisting, project-based conflicting, fresh activate).
    /// </summary>
    /// <param name="requestFrom">Audit request source used for <c>LICENSING.02</c>.</param>
    /// <param name="correlationId">Correlation ID to attach to the emitted event.</param>
    /// <param name="activatedMd5s">MD5s of fonts the activation actually activated for this document.</param>
    private void TryEmitMissingFontOutcomeAuditEvent(string requestFrom, string? correlationId, IReadOnlyCollection<string> activatedMd5s)
    {
        // Emits at most once per document open, and only after a missing-font detection event has
        // gone out. Every activation path may call this, and only the first call after detection
        // does anything.
        if (!_missingFontDetectedAuditEmitted || _missingFontOutcomeAuditEmitted)
            return;

        // Nothing was recorded as missing, so there is no outcome to report. The once-only flag
        // stays unset here.
        if (_detectedMissingFontMd5s == null || _detectedMissingFontMd5s.Count == 0)
            return;

        // The flag is set before the event is built. Any later call returns early, even if
        // building or emitting this event fails.
        _missingFontOutcomeAuditEmitted = true;

        // Matching is ordinal and case-sensitive, so a detected MD5 that differs from an activated
        // one only in letter case still counts as missing.
        var activatedSet = new HashSet<string>(activatedMd5s, StringComparer.Ordinal);
        // For example, detected {A, B, C} and activated {A, C} gives missing {B}. That produces an
        // unresolved event that lists only B.
        var missingMd5s = _detectedMissingFontMd5s.Where(md5 => !activatedSet.Contains(md5)).ToList();
        var auditDocumentId = GetAuditDocumentId();
        var auditDocumentName = _pendingDocumentName ?? string.Empty;

        // Every detected font was activated. The resolved event carries the full detected set and
        // the activation type, which the unresolved event does not carry.
        if (missingMd5s.Count == 0)
        {
            EmitPluginAuditEvent(PluginAuditEventHelper.BuildMissingFontResolvedEvent(
                requestFrom,
                _detectedMissingFontMd5s!,
                auditDocumentId,
                auditDocumentName,
                correlationId,
                ToAuditActivationType(_pendingActivationType),
                GetLinkedProjectIdForAudit()));
        }
        else
        {
            EmitPluginAuditEvent(PluginAuditEventHelper.BuildMissingFontUnresolvedEvent(
                requestFrom,
                missingMd5s,
                auditDocumentId,
                auditDocumentName,
                correlationId,
                GetLinkedProjectIdForAudit()));
        }
    }

    /// <summary>
    /// Starts parallel metadata prefetch requests for all fonts in the document.
    /// Collects MD5s and PsNames from the fonts and fires both catalog queries immediately,
    /// without waiting for QUANERO.Database or Extended PsName fallback.
    /// </summary>
    /// <param name="fontsByPostScriptName">
    /// Fonts keyed by PostScript name.
    /// </param>
    /// <returns>
    /// A prefetch result containing (md5Task, psNameTask, prefetchedMd5Set), or null if there is nothing to prefetch:
    /// - md5Task: Task for the batched MD5 metadata fetch, or a completed null task if no fonts have MD5s
    /// - psNameTask: Task for the batched PsName metadata fetch, or a completed null task if no fonts need PsName lookup
    /// - prefetchedMd5Set: Set of MD5s included in the prefetch
    /// </returns>
    private CatalogMetadataPrefetchResult? StartCatalogMetadataPrefetch(
        Dictionary<string, InternalFontData> fontsByPostScriptName)
    {
        // Fonts that have an MD5 are looked up only by MD5. The PsName query below takes only
        // fonts with no MD5, so no font is queried both ways.
        var md5s = fontsByPostScriptName.Values
            .Where(f => !string.IsNullOrEmpty(f.Md5))
            .Select(f => f.Md5!)
            .Distinct()
            .ToArray();

        var psNamesToFetch = fontsByPostScriptName.Values
            .Where(f => string.IsNullOrEmpty(f.Md5) && !string.IsNullOrEmpty(f.PostScriptName))
            .Where(f => !ShouldSkipCatalogPsNameEnrichment(f))
            .Select(f => f.PostScriptName!)
            .Distinct()
            .ToArray();

        // A null result tells the apply step to use the sequential enrichment path instead.
        if (md5s.Length == 0 && psNamesToFetch.Length == 0)
        {
            return null;
        }

        Logger.Info("[PREFETCH] Starting catalog metadata prefetch: {0} MD5(s), {1} PsName(s)", md5s.Length, psNamesToFetch.Length);

        // Use batched fetcher for better resilience with large document font sets
        Task<FetchFontMetaDataByMdFivesResponse?> md5Task = md5s.Length > 0
            ? SafePrefetchMd5Async(md5s)
            : Task.FromResult<FetchFontMetaDataByMdFivesResponse?>(null);

        // Both tasks start here and run at the same time. Nothing awaits them until the apply
        // step, so other work can overlap the catalog calls.
        Task<FetchFontMetaDataByPsNamesResponse?> psNameTask = psNamesToFetch.Length > 0
            ? SafePrefetchPsNameAsync(psNamesToFetch)
            : Task.FromResult<FetchFontMetaDataByPsNamesResponse?>(null);

        // Case-insensitive, so the later membership check finds a font's MD5 whatever its letter
        // case.
        var prefetchedMd5Set = new HashSet<string>(md5s, StringComparer.OrdinalIgnoreCase);

        return new CatalogMetadataPrefetchResult(md5Task, psNameTask, prefetchedMd5Set);
    }

    /// <summary>
    /// Batched MD5 catalog prefetch with error suppression (same semantics as
    /// <see cref="FetchMetaDataByMd5FivesInternalAsync"/> on failure).
    /// </summary>
    /// <param name="md5s">MD5 hashes to fetch.</param>
    /// <returns>Batched catalog response, or <c>null</c> if no batches completed successfully.</returns>
    private async Task<FetchFontMetaDataByMdFivesResponse?> SafePrefetchMd5Async(string[] md5s)
    {
        try
        {
            // Each batched fetch gets a 15-second timeout. Any exception becomes null, so awaiting
            // this task never throws, and the apply step reads null as a failed prefetch.
            return await _batchedMetadataFetcher.FetchMetaDataByMdFivesInBatchesAsync(md5s, _metadataBatchSize, TimeSpan.FromSeconds(15));
        }
        catch (Exception ex)
        {
            Logger.Warning(ex, "[PREFETCH] MD5 metadata prefetch failed");
            return null;
        }
    }

    /// <summary>
    /// Batched PsName catalog prefetch with error suppression (same semantics as
    /// <see cref="FetchMetaDataByPsNameInternalAsync"/> on failure).
    /// </summary>
    /// <param name="psNames">PostScript names to fetch.</param>
    /// <returns>Batched catalog response, or <c>null</c> if no batches completed successfully.</returns>
    private async Task<FetchFontMetaDataByPsNamesResponse?> SafePrefetchPsNameAsync(string[] psNames)
    {
        try
        {
            // Same contract as the MD5 prefetch: 15-second timeout, and null on any failure.
            return await _batchedMetadataFetcher.FetchMetaDataByPsNamesInBatchesAsync(psNames, _metadataBatchSize, TimeSpan.FromSeconds(15));
        }
        catch (Exception ex)
        {
            Logger.Warning(ex, "[PREFETCH] PsName metadata prefetch failed");
            return null;
        }
    }

    /// <summary>
    /// Formats ProjectInfo for readable debug logging.
    /// </summary>
    /// <param name="projectInfo">Project-document link smart object; may be null.</param>
    /// <returns>Single-line description with Id, DocumentId, and project row.</returns>
    private static string FormatProjectInfoForLog(ProjectDocumentLinkResponse? projectInfo)
    {
        if (projectInfo == null)
            return "null";

        // A link without a project row logs "null" for the project but keeps its own Id and
        // DocumentId.
        var projectDesc = projectInfo.Project == null
            ? "null"
            : $"Id={projectInfo.Project.Id}, Name={projectInfo.Project.Name}";

        return $"Id={projectInfo.Id}, DocumentId={projectInfo.DocumentId}, Project={projectDesc}";
    }

    /// <summary>
    /// Logs a catalog response as JSON under <paramref name="tag"/> when debug logging is enabled.
    /// </summary>
    /// <param name="tag">Log line prefix describing the response shape and query.</param>
    /// <param name="data">Object graph to serialize (e.g. dictionary of metadata lists).</param>
    private void LogMetadataResponseJson(string tag, object data)
    {
        // Skips the serialization cost when debug output is off.
        if (!Logger.IsDebugEnabled) return;
        try
        {
            var json = JsonSerializer.Serialize(data, _fontLogSerializerOptions);
            Logger.Debug("{0} {1}", tag, json);
        }
        catch (Exception ex)
        {
            // A serialization failure is only logged, so debug logging can never break enrichment.
            Logger.Warning(ex, "{0} Failed to serialize", tag);
        }
    }

    /// <summary>
    /// Logs the enriched font map keyed by PostScript name when debug logging is enabled.
    /// </summary>
    /// <param name="fontsByPostScriptName">Map from PostScript name to <see cref="InternalFontData"/>.</param>
    private void LogFontsByPostScriptName(Dictionary<string, InternalFontData> fontsByPostScriptName)
    {
        if (!Logger.IsDebugEnabled) return;
        if (fontsByPostScriptName.Count == 0)
        {
            Logger.Debug("[ENRICH-POST] fontsByPostScriptName is empty");
            return;
        }
        try
        {
            var json = JsonSerializer.Serialize(fontsByPostScriptName, _fontLogSerializerOptions);
            Logger.Debug("[ENRICH-POST] fontsByPostScriptName ({0} font(s)): {1}", fontsByPostScriptName.Count, json);
        }
        catch (Exception ex)
        {
            Logger.Warning(ex, "[ENRICH-POST] Failed to serialize fontsByPostScriptName to JSON");
        }
    }

    /// <summary>
    /// Strips entries that are expired or unavailable when at least one other catalog variation for the
    /// same PostScript name is still usable (not expired and not unavailable). This mirrors the transfer
    /// pipeline's derelease interception, which silently replaces a no-longer-usable font with its
    /// equivalence without surfacing it as expired.
    /// </summary>
    /// <param name="fontsByPostScriptName">Enriched fonts keyed by PostScript name.</param>
    private Dictionary<string, InternalFontData> FilterExpiredFontsWithActiveVariations(
        Dictionary<string, InternalFontData> fontsByPostScriptName)
    {
        // Without variation data nothing can be judged replaceable, so the same dictionary
        // instance is returned unchanged. Otherwise a new dictionary comes back, and callers must
        // use the return value.
        if (_allVariationsForConflicts == null || _allVariationsForConflicts.Count == 0)
            return fontsByPostScriptName;

        // Uses the default string comparer, not the comparer of the input dictionary.
        var filtered = new Dictionary<string, InternalFontData>();
        int skippedCount = 0;
        foreach (var kv in fontsByPostScriptName)
        {
            var font = kv.Value;
            // Preserve already-resolved LOCAL fonts: local activation can coexist with a
            // release-mode machine line in the same document, and dropping the local font
            // would regress it to missing even though its activation disposition resolved.
            if (IsLocalFont(font))
            {
                filtered[kv.Key] = font;
                continue;
            }
            // A font is dropped only if it is expired or unavailable, has a PostScript name, and
            // at least one catalog variation for that name is usable.
            bool expired = FontExpiryHelper.IsExpired(font.ExpiryDate);
            bool marked = font.IsUnavailable;

            if ((expired || marked) &&
                !string.IsNullOrEmpty(font.PostScriptName) &&
                _allVariationsForConflicts.TryGetValue(font.PostScriptName!, out var variations))
            {
                // Suppose the font is expired and its variations are [expired, active]. It is
                // dropped. If every variation is expired or unavailable, it is kept and still
                // surfaces as expired.
                bool hasUsableVariation = variations.Any(v =>
                    !FontExpiryHelper.IsExpired(v.ExpiryDate) &&
                    !v.IsUnavailable);
                if (hasUsableVariation)
                {
                    skippedCount++;
                    Logger.Info("[DERELEASE-FILTER] Skipping expired/unavailable font {0} (MD5={1}) - usable variation exists",
                        font.PostScriptName, font.Md5 ?? "null");
                    continue;
                }
            }

            filtered[kv.Key] = font;
        }
        
        if (skippedCount > 0)
        {
            Logger.Info("[DERELEASE-FILTER] Filtered out {0} expired/unavailable font(s) that have usable variations available",
                skippedCount);
        }
        
        return filtered;
    }

    /// <summary>
    /// Applies prefetched catalog metadata results and performs fallback enrichment for any fonts
    /// not resolved by the prefetch. Splits fonts still needing enrichment into MD5-backed and
    /// PsName-only groups and applies the prefetch results to each, falling back to sequential
    /// enrichment when no prefetch was started or a prefetch failed.
    /// </summary>
    private async Task ApplyPrefetchedCatalogMetadataAsync(
        CatalogMetadataPrefetchResult? prefetch,
        Dictionary<string, InternalFontData> fontsByPostScriptName)
    {
        // If prefetch was not started (no fonts with MD5 or PsName), use sequential path
        if (prefetch == null)
        {
            await EnrichFontsWithMetadata(fontsByPostScriptName);
            return;
        }

        Logger.Info("[PREFETCH-APPLY] Applying prefetched catalog metadata");

        // Classify fonts into MD5 and PsName-only groups.
        var fontsWithMd5 = fontsByPostScriptName.Values
            .Where(f => !string.IsNullOrEmpty(f.Md5))
            .Where(HasIncompleteEnrichment)
            .ToList();

        var fontsWithPsNameOnly = fontsByPostScriptName.Values
            .Where(f => string.IsNullOrEmpty(f.Md5) && !string.IsNullOrEmpty(f.PostScriptName))
            .Where(f => !IsProjectHandledPsName(f.PostScriptName))
            .Where(f => !ShouldSkipCatalogPsNameEnrichment(f))
            .ToList();

        Logger.Info("[PREFETCH-APPLY] After project resolution - MD5={0} (needing catalog), PsNameOnly={1}",
            fontsWithMd5.Count, fontsWithPsNameOnly.Count);

        await ApplyPrefetchedMd5MetadataAsync(prefetch, fontsWithMd5, fontsByPostScriptName);
        await ApplyPrefetchedPsNameMetadataAsync(prefetch, fontsWithPsNameOnly, fontsByPostScriptName);
        
        Logger.Info("[PREFETCH-APPLY] Prefetched catalog metadata application complete");
    }

    /// <summary>
    /// Applies MD5-keyed prefetch results; fonts whose MD5 was not part of the prefetch
    /// (e.g. project-assigned MD5s) go through a supplementary sequential MD5 enrichment.
    /// Falls back to sequential enrichment for all MD5 fonts when the prefetch failed.
    /// </summary>
    private async Task ApplyPrefetchedMd5MetadataAsync(
        CatalogMetadataPrefetchResult prefetch,
        List<InternalFontData> fontsWithMd5,
        Dictionary<string, InternalFontData> fontsByPostScriptName)
    {
        // With no MD5 fonts left, the MD5 task is never awaited. It cannot fault, because the
        // prefetch wrapper catches every exception.
        if (fontsWithMd5.Count == 0)
            return;

        var md5Response = await prefetch.Md5Task;
        // A response that carries an exception is treated the same as a failed prefetch, and every
        // MD5 font is fetched again sequentially.
        if (md5Response != null && md5Response.Exception == null)
        {
            LogMetadataResponseJson("[PREFETCH-MD5-RESPONSE] FontMetaDataByMd5Five:", md5Response.FontMetaDataByMd5Five);

            // Apply prefetched MD5 results to fonts whose MD5 was in the prefetch
            var prefetchedMd5Fonts = fontsWithMd5
                .Where(f => prefetch.PrefetchedMd5s.Contains(f.Md5!))
                .ToList();

            if (prefetchedMd5Fonts.Count > 0)
            {
                var md5Enriched = prefetchedMd5Fonts.Count(font => TryApplyMd5CatalogEntry(font, md5Response, fontsByPostScriptName));
                Logger.Info("[PREFETCH-MD5] Applied prefetched MD5 metadata: {0}/{1} enriched",
                    md5Enriched, prefetchedMd5Fonts.Count);
            }

            // Fallback: fonts with MD5 not in prefetched set (e.g., MD5 learned from project
            // override after prefetch started)
            var fontsWithUnprefetchedMd5 = fontsWithMd5
                .Where(f => !prefetch.PrefetchedMd5s.Contains(f.Md5!))
                .Where(HasIncompleteEnrichment)
                .ToList();

            if (fontsWithUnprefetchedMd5.Count > 0)
            {
                Logger.Info("[PREFETCH-MD5-SUPPLEMENTARY] {0} font(s) need supplementary MD5 fetch (project-assigned MD5s)",
                    fontsWithUnprefetchedMd5.Count);
                await EnrichByMd5Async(fontsWithUnprefetchedMd5, fontsByPostScriptName);
            }
        }
        else
        {
            // Prefetch failed, fall back to sequential enrichment for all MD5 fonts
            Logger.Warning("[PREFETCH-MD5] Prefetch failed, falling back to sequential MD5 enrichment");
            await EnrichByMd5Async(fontsWithMd5, fontsByPostScriptName);
        }
    }

    /// <summary>
    /// Applies PsName-keyed prefetch results, runs PsName conflict detection,
    /// then resolves remaining PsName-only entries through a catalog MD5 pass.
    /// </summary>
    private async Task ApplyPrefetchedPsNameMetadataAsync(
        CatalogMetadataPrefetchResult prefetch,
        List<InternalFontData> fontsWithPsNameOnly,
        Dictionary<string, InternalFontData> fontsByPostScriptName)
    {
        // Later steps read these collections, so they are created even when there is nothing to
        // look up. The ??= assignments keep any collections an earlier step already filled.
        if (fontsWithPsNameOnly.Count == 0)
        {
            // No conflict check needed - initialize empty structures
            _psNameConflictPsNames ??= new HashSet<string>();
            _allVariationsForConflicts ??= new Dictionary<string, List<FontMetaData>>();
            _allMetadataVariations ??= new Dictionary<string, List<FontMetaData>>();
            return;
        }

        var psResponse = await prefetch.PsNameTask;
        if (psResponse != null && psResponse.Exception == null)
        {
            LogMetadataResponseJson("[PREFETCH-PSNAME-RESPONSE] FontMetaDataByPsName:", psResponse.FontMetaDataByPsName);

            // Detect conflicts using the prefetched PsName response
            DetectPsNameConflicts(psResponse);
            
            // Apply prefetched PsName results to fonts
            var psEnriched = EnrichFontsFromPsNameResponse(fontsWithPsNameOnly, psResponse, fontsByPostScriptName);
            Logger.Info("[PREFETCH-PSNAME] Applied prefetched PsName metadata: {0}/{1} enriched, {2} conflict(s)",
                psEnriched, fontsWithPsNameOnly.Count, _psNameConflictPsNames!.Count);

            // Log all enriched fonts for reference
            foreach (var font in fontsWithPsNameOnly)
            {
                Logger.Info("[PREFETCH-PSNAME] Enriched font: {0}, MD5: {1}, FontSenseId: {2}",
                    font.PostScriptName ?? "(null)", 
                    font.Md5 ?? "(null)",
                    font.FontSenseId ?? "(null)");
            }

            // Run a catalog MD5 pass for the PsName-resolved fonts.
            await EnrichCatalogByMd5ForPsNameResolvedFontsAsync(
                fontsWithPsNameOnly,
                fontsByPostScriptName,
                "PREFETCH-PSNAME-MD5");
        }
        else
        {
            // Prefetch failed, fall back to sequential enrichment (includes conflict evaluation)
            Logger.Warning("[PREFETCH-PSNAME] Prefetch failed, falling back to sequential PsName enrichment");
            // The sequential path passes true for smart conflict resolution, so conflict
            // evaluation is not lost when the prefetch fails.
            await EnrichByPsNameAsync(fontsWithPsNameOnly, fontsByPostScriptName, true);
        }
    }

    /// <summary>
    /// Sequential two-stage metadata enrichment.
    /// Used when no prefetch was started.
    /// </summary>
    private async Task EnrichFontsWithMetadata(Dictionary<string, InternalFontData> fontsByPostScriptName)
    {
        Logger.Info("[ENRICH] Starting metadata enrichment for {0} fonts", fontsByPostScriptName.Count);
        
        // Separate fonts into those with MD5 and those needing PsName lookup
        var fontsWithMd5 = fontsByPostScriptName.Values
            .Where(f => !string.IsNullOrEmpty(f.Md5))
            .Where(HasIncompleteEnrichment)
            .ToList();
        
        // Skip PsName-only entries that are actually project-handled (common handling is authoritative).
        var fontsWithPsNameOnlyForMeta = fontsByPostScriptName.Values
            .Where(f => string.IsNullOrEmpty(f.Md5) && !string.IsNullOrEmpty(f.PostScriptName))
            .Where(f => !IsProjectHandledPsName(f.PostScriptName))
            .Where(f => !ShouldSkipCatalogPsNameEnrichment(f))
            .ToList();
        
        Logger.Info("[ENRICH] Split: MD5={0} (needing catalog), PsNameOnly={1}", fontsWithMd5.Count, fontsWithPsNameOnlyForMeta.Count);

        // Stage 1: Batch query by MD5 fonts
        await EnrichByMd5Async(fontsWithMd5, fontsByPostScriptName);

        // Stage 2: Queries for fonts that only have PsName (no MD5), with conflict detection enabled
        await EnrichByPsNameAsync(fontsWithPsNameOnlyForMeta, fontsByPostScriptName, updateConflictTracking: true);
        
        Logger.Info("[ENRICH] Metadata enrichment complete");
    }

    /// <summary>
    /// Separates fonts by Access type: CAN_REQUEST and RESTRICTED_ACCESS fonts are moved out
    /// of the main pipeline and returned as MissingAccessInfo for the response.
    /// </summary>
    /// <returns>
    /// Font dictionary without missing-access fonts; <paramref name="missingAccessInfo"/> receives the separated groups.
    /// </returns>
    private Dictionary<string, InternalFontData> FetchMissingAccessFonts(Dictionary<string, InternalFontData> fontsByPostScriptName, Dictionary<string, IList<FontActivationRecord>> allActivationRecords, out MissingAccessInfo? missingAccessInfo)
    {
        var canRequestFonts = new List<FontItem>();
        var restrictedAccessFonts = new List<FontItem>();
        // Keys are compared ordinally, whatever comparer the input dictionary uses.
        var fontsByPostScriptName_exceptMissingFontAccessed = new Dictionary<string, InternalFontData>(StringComparer.Ordinal);

        foreach (var kvp in fontsByPostScriptName)
        {
            // Fonts without missing access always pass through. A missing-access font stays only
            // if the check below keeps it.
            if (!IsMissingAccessFont(kvp.Value))
            {
                fontsByPostScriptName_exceptMissingFontAccessed[kvp.Key] = kvp.Value;
            }
            else if (ShouldKeepRestrictedFontInPipeline(kvp.Value, allActivationRecords))
            {
                // Safety net: keep restricted fonts that have PsConflict or active activation records in the pipeline
                fontsByPostScriptName_exceptMissingFontAccessed[kvp.Key] = kvp.Value;
            }
            else
            {
                // A missing-access font whose accesses hold neither CAN_REQUEST nor
                // RESTRICTED_ACCESS is added to neither group. It is also absent from the returned
                // dictionary.
                AddFontToMissingAccessGroups(kvp.Value, canRequestFonts, restrictedAccessFonts);
            }
        }

        missingAccessInfo = BuildMissingAccessInfo(canRequestFonts, restrictedAccessFonts);
        Logger.Info("[MISSING-ACCESS] Separated {0} font(s): CAN_REQUEST={1}, RESTRICTED_ACCESS={2}, remaining={3}",
            canRequestFonts.Count + restrictedAccessFonts.Count,
            canRequestFonts.Count,
            restrictedAccessFonts.Count,
            fontsByPostScriptName_exceptMissingFontAccessed.Count);

        return fontsByPostScriptName_exceptMissingFontAccessed;
    }

    /// <summary>
    /// Determines whether a font with missing access should still remain in the pipeline.
    /// Defensive safety net for edge cases where Font2Gateway or Catalog may still
    /// provide actionable data (PsConflict or active state).
    /// </summary>
    private bool ShouldKeepRestrictedFontInPipeline(
        InternalFontData font,
        Dictionary<string, IList<FontActivationRecord>> allActivationRecords)
    {
        // 1) Keep if PostScript name is listed by PsConflict detection.
        if (!string.IsNullOrEmpty(font.PostScriptName) &&
            _psNameConflictPsNames != null &&
            _psNameConflictPsNames.Contains(font.PostScriptName))
        {
            Logger.Info("[MISSING-ACCESS] PsName={0} has restricted access but is a PsConflict candidate - keeping for conflict resolution",
                font.PostScriptName);
            return true;
        }

        // 2) Keep if there is an active activation record for the same font.
        //    Only locally activated records warrant keeping.
        var (records, _) = FindActivationRecordsForFont(font, allActivationRecords);
        // Only a record that is both local and activated keeps the font. Other sources or states
        // let it be separated as missing access.
        if (records != null && records.Any(r => r.Source == FontSource.Local && r.State == FontActivationState.Activated))
        {
            Logger.Info("[MISSING-ACCESS] PsName={0} has restricted access but is locally activated - keeping for activation classification",
                font.PostScriptName);
            return true;
        }

        return false;
    }

    /// <summary>
    /// Adds a font to the appropriate CAN_REQUEST or RESTRICTED_ACCESS group based on its accesses.
    /// </summary>
    private static void AddFontToMissingAccessGroups(
        InternalFontData font,
        List<FontItem> canRequestFonts,
        List<FontItem> restrictedAccessFonts)
    {
        var fontItem = MessageParsingService.ConvertToFontItem(font);
        // When a font lists both accesses, CAN_REQUEST takes precedence and the font goes only
        // into that group.
        if (font.Accesses?.Contains(AccessCanRequest, StringComparer.Ordinal) == true)
        {
            canRequestFonts.Add(fontItem);
        }
        else if (font.Accesses?.Contains(AccessRestricted, StringComparer.Ordinal) == true)
        {
            restrictedAccessFonts.Add(fontItem);
        }
    }

    /// <summary>
    /// Builds the <see cref="MissingAccessInfo"/> from the CAN_REQUEST and RESTRICTED_ACCESS groups.
    /// Returns an empty <see cref="MissingAccessInfo"/> when both groups are empty.
    /// </summary>
    private static MissingAccessInfo? BuildMissingAccessInfo(
        List<FontItem> canRequestFonts,
        List<FontItem> restrictedAccessFonts)
    {
        var groups = new List<MissingAccessGroup>();
        // Groups are added only when they have fonts, so the response never holds an empty group.
        // CAN_REQUEST always comes before RESTRICTED_ACCESS.
        if (canRequestFonts.Count > 0)
        {
            groups.Add(new MissingAccessGroup
            {
                AccessType = AccessCanRequest,
                Fonts = canRequestFonts
            });
        }
        if (restrictedAccessFonts.Count > 0)
        {
            groups.Add(new MissingAccessGroup
            {
                AccessType = AccessRestricted,
                Fonts = restrictedAccessFonts
            });
        }
        return groups.Count > 0 ? new MissingAccessInfo(groups) : MissingAccessInfo.Empty();
    }

    #endregion
}
