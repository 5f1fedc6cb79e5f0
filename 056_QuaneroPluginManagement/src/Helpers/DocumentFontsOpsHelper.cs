/*
 * Saves, reads and cleans up per-document font rows through a CRUD database actor, and works out
 * which font MD5s may be deactivated by also asking a font-sync supervisor actor. The save path
 * turns the full and missing font maps into one row per font, merging in preserved hints looked up
 * by PsName. The deactivation path loads flagged rows and finds the PsNames and MD5s still used by
 * other documents or apps, writing eligibility marks back for those. It drops rows still in use
 * and keeps only MD5s whose activation records show a temporary activation. Callers may then pass
 * those MD5s to RequestFontDeactivationAsync. Actor references come in on each call; the only
 * instance state is the logger, and the two timeouts are shared static values.
 */
using Akka.Actor;
using Microsoft.Extensions.Logging;
using Quanero.Database.Contracts.ActorMessages;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.PluginManagement.Contracts.Helpers;
using Quanero.PluginManagement.Contracts.Interfaces;
using Quanero.PluginManagement.Contracts.Models;
using Quanero.Sync.Contracts.ActorMessages;
using Quanero.Database.Contracts.Enums;

namespace Quanero.PluginManagement.Helpers;

/// <summary>
/// Helper implementation for document fonts database and font activation operations.
/// </summary>
public class DocumentFontsOpsHelper : IDocumentFontsOpsHelper
{
    /// <summary>
    /// Timeout for most CRUD actor calls; none of the methods that use it catch exceptions, so an
    /// expired Ask reaches the awaiting caller as an exception.
    /// </summary>
    private static readonly TimeSpan _dbOperationTimeout = TimeSpan.FromSeconds(10);
    /// <summary>
    /// Longer timeout for the supervisor, used by the deactivation request and the PsName-based
    /// activation-record lookup.
    /// </summary>
    private static readonly TimeSpan _fontSyncOperationTimeout = TimeSpan.FromSeconds(30);

    private readonly ILogger<DocumentFontsOpsHelper> _logger;

    public DocumentFontsOpsHelper(ILogger<DocumentFontsOpsHelper> logger)
    {
        _logger = logger;
    }

    /// <summary>
    /// The reply is discarded, so the caller only learns that the actor answered in time or gets
    /// the exception from Ask.
    /// </summary>
    public async Task CleanupDocumentFontsDataAsync(IActorRef crudDbActor, string appId,
        string docId)
    {
        var cleanupMessage = new CleanUpDocumentFontsDataMessage(appId, docId);

        _ = await crudDbActor.Ask<CleanUpDocumentFontsDataResponse>(
            cleanupMessage, _dbOperationTimeout);
    }

    /// <summary>
    /// Builds one row per key of totalFonts; missingFonts is only checked by key, so a font that
    /// appears only in missingFonts produces no row at all.
    /// </summary>
    public async Task SaveDocumentFontsDataAsync(IActorRef crudDbActor, DocumentMetaData docMetaData,
        PluginMetaData pluginMetaData,
        Dictionary<string, InternalFontData> totalFonts,
        Dictionary<string, InternalFontData> missingFonts,
        IReadOnlyDictionary<string, DocumentFontsData>? preservedActivationHints = null)
    {
        var request = new SaveDocumentFontsDataRequest
        {
            DocId = docMetaData.DocId,
            DocPath = docMetaData.DocPath,
            DocMd5 = docMetaData.DocMd5,
            AllFonts = totalFonts,
            MissingFonts = missingFonts,
            AppName = pluginMetaData.AppName,
            AppVersion = pluginMetaData.AppVersion,
            AppId = pluginMetaData.AppId,
            PreservedActivationHints = preservedActivationHints
        };

        await SaveDocumentFontsDataInternalAsync(crudDbActor, request);
    }

    /// <summary>
    /// Every MD5 becomes one entry tagged OnCloseAll, sent as a single batch; an empty sequence
    /// still sends a message and waits for the reply.
    /// </summary>
    public async Task RequestFontDeactivationAsync(IActorRef fontSyncSupervisor, 
        IEnumerable<string> md5s)
    {
        var deactivateFonts = new DeactivateFonts(md5s.Select(md5 => new DeactivateFont()
        {
            FontMd5 = md5,
            Source = RequestSource.OnCloseAll
        }));
        
        await fontSyncSupervisor.Ask<FontActivationDeactivationResponse>(
            deactivateFonts, _fontSyncOperationTimeout);
    }

    /// <summary>
    /// Pure delegation; a null timeout is forwarded unchanged and its meaning is left to the static
    /// helper.
    /// </summary>
    public Task UpsertActivatedVariationHintsAsync(
        IActorRef crudDbActor,
        IReadOnlyList<DocumentFontsVariationHint> variationHints,
        TimeSpan? timeout = null)
        => DocumentFontsDataVariationUpsertHelper.UpsertActivatedVariationHintsAsync(
            crudDbActor, variationHints, timeout);

    /// <summary>
    /// Every failure path returns an empty case-insensitive map instead of throwing, so callers can
    /// tell "no rows" from "query failed" only through the warning log.
    /// </summary>
    public async Task<IReadOnlyDictionary<string, DocumentFontsData>> GetDocumentFontsDataByDocAsync(
        IActorRef crudDbActor,
        string appId,
        string docId,
        TimeSpan? timeout = null)
    {
        // Blank ids return at once without contacting the actor.
        if (string.IsNullOrEmpty(appId) || string.IsNullOrEmpty(docId))
        {
            return new Dictionary<string, DocumentFontsData>(StringComparer.OrdinalIgnoreCase);
        }

        try
        {
            var message = new GetDocumentFontsDataByDocMessage(appId, docId);
            // Falls back to five seconds rather than the shared database timeout when no timeout
            // is given.
            var response = await crudDbActor
                .Ask<GetDocumentFontsDataResponse>(message, timeout ?? TimeSpan.FromSeconds(5));

            // An error carried inside the reply is logged by its message only, not as a full
            // exception.
            if (response.Exception != null)
            {
                _logger.LogWarning(
                    "DocumentFontsData query error for appId={AppId}, docId={DocId}: {Error}",
                    appId, docId, response.Exception.Message);
                return new Dictionary<string, DocumentFontsData>(
                    StringComparer.OrdinalIgnoreCase);
            }

            // ToDictionary throws if two records share a PsName ignoring case, e.g. "Arial-Bold"
            // and "arial-bold"; the catch below then turns the whole result into an empty map.
            return response.Records.ToDictionary(
                r => r.PsName, StringComparer.OrdinalIgnoreCase);
        }
        catch (Exception ex)
        {
            // Reached by Ask timeouts as well as by the duplicate-key failure above.
            _logger.LogWarning(
                ex,
                "DocumentFontsData query failed for appId={AppId}, docId={DocId}",
                appId,
                docId);
            return new Dictionary<string, DocumentFontsData>(
                StringComparer.OrdinalIgnoreCase);
        }
    }

    
    /// <inheritdoc />
    public async Task<HashSet<string>> GetFontsEligibleForDeactivationAsync(IActorRef crudDbActor, 
        IActorRef fontSyncSupervisor, string appId, string? docId = null)
    {
        _logger.LogInformation(
            "Getting fonts eligible for deactivation - appId={AppId}, docId={DocId}",
            appId, docId ?? "N/A");
        
        // Returns MD5s, not PsNames. Each step is a separate actor round trip, run in sequence.
        var eligibleRecords = await GetEligibleRecordsForDeactivationFromDb(
            crudDbActor, appId, docId);

        if (eligibleRecords.Count == 0)
        {
            return new HashSet<string>();
        }

        _logger.LogDebug(
            "Found {Count} document font rows eligible for deactivation",
            eligibleRecords.Count);

        // Both calls must run before the filter below, which reads both sets; they also write
        // eligibility marks to the database, even when the method later returns an empty set.
        var psNamesUsedInOtherDocs =
            await FilterAndMarkPsNamesUsedInOtherDocsAsync(crudDbActor, eligibleRecords, appId, docId);
        var md5sUsedInOtherDocs =
            await FilterAndMarkFontMd5sUsedInOtherDocsAsync(crudDbActor, eligibleRecords, appId, docId);

        var recordsToDeactivate = eligibleRecords.Where(record =>
                IsRecordEligibleForDeactivation(record, psNamesUsedInOtherDocs, md5sUsedInOtherDocs))
            .ToList();

        // All flagged rows were still used elsewhere, so no supervisor query is made.
        if (recordsToDeactivate.Count == 0)
        {
            return new HashSet<string>();
        }

        // Resolve fonts that are currently activated using FontActivationRecord
        return await ResolveTemporaryActivatedMd5sAsync(fontSyncSupervisor, recordsToDeactivate);
    }
    
    /// <summary>
    /// Resolves variation hint fields (font MD5, style id, 3pf flag) for a document-font row during save,
    /// taken from the preserved hints for the font's PsName when they exist.
    /// </summary>
    private static (string FontMd5, string StyleId, bool Is3pf) ResolveVariationHintsForSave(
        string psName,
        IReadOnlyDictionary<string, DocumentFontsData>? preservedActivationHints)
    {
        // A missing hint map or PsName gives empty hints and a false 3pf flag.
        if (preservedActivationHints == null || !preservedActivationHints.TryGetValue(psName, out var preserved))
        {
            return (string.Empty, string.Empty, false);
        }

        // A hint with neither MD5 nor style id is treated as absent, and Is3pf is forced to false
        // even if stored as true.
        if (string.IsNullOrEmpty(preserved.FontMd5) && string.IsNullOrEmpty(preserved.StyleId))
        {
            return (string.Empty, string.Empty, false);
        }

        // Example: FontMd5 "abc", StyleId null, Is3pf true gives ("abc", "", true).
        return (preserved.FontMd5 ?? string.Empty, preserved.StyleId ?? string.Empty, preserved.Is3pf);
    }

    /// <summary>
    /// Resolves whether a font should be marked <see cref="DocumentFontsData.EligibleForDeactivation"/>
    /// based on preserved variation activation hints captured before the document fonts data upsert.
    /// </summary>
    private static bool ResolvePreservedEligibleForDeactivation(
        string psName,
        IReadOnlyDictionary<string, DocumentFontsData>? preservedActivationHints)
    {
        // The stored flag is copied as is; whether the font is missing is combined with it later,
        // in SaveDocumentFontsDataInternalAsync.
        if (preservedActivationHints == null || !preservedActivationHints.TryGetValue(psName, out var preserved))
        {
            return false;
        }

        return preserved.EligibleForDeactivation;
    }

    private async Task SaveDocumentFontsDataInternalAsync(IActorRef crudDbActor,
        SaveDocumentFontsDataRequest request)
    {
        // Each key of AllFonts serves both as the row's PsName and as the lookup key into
        // MissingFonts and the preserved hints.
        var documentFonts = request.AllFonts.Select(font =>
        {
            var isMissing = request.MissingFonts.ContainsKey(font.Key);
            var preservedEligibleForDeactivation =
                ResolvePreservedEligibleForDeactivation(font.Key, request.PreservedActivationHints);
            var (fontMd5, styleId, is3pf) = ResolveVariationHintsForSave(font.Key, request.PreservedActivationHints);
            // A missing font is always eligible for deactivation, and a present font keeps its
            // preserved flag; for example missing=false with preserved true gives true. A null
            // AppVersion is stored as an empty string.
            return new DocumentFontsData(
                request.DocId,
                request.DocPath,
                request.DocMd5,
                font.Key,
                request.AppName,
                request.AppVersion ?? string.Empty,
                isMissing,
                request.AppId,
                isMissing || preservedEligibleForDeactivation,
                fontMd5,
                styleId,
                is3pf);
        });
        // The Select is deferred, so Any and the logging loop each run the projection and its
        // lookups again.
        if (!documentFonts.Any())
        {
            _logger.LogDebug("No document fonts data to save");
        }
        else
        {
            var message = new SaveDocumentFontsDataMessage(documentFonts);
            foreach (var docFont in documentFonts)
            {
                _logger.LogInformation(
                    "[SaveDocumentFontsDataInternal] Save entry: PsName={PsName}, DocMd5={DocMd5}, DocId={DocId}",
                    docFont.PsName ?? "(null)", docFont.DocMd5 ?? "(null)", docFont.DocId ?? "(null)");
            }
            // The reply is discarded; a timeout throws out to the caller of
            // SaveDocumentFontsDataAsync.
            _ = await crudDbActor.Ask<SaveDocumentFontsDataResponse>(
                message, _dbOperationTimeout);
            
        }
    }

    /// <summary>
    /// Queries the CRUD DB actor for document font rows flagged as eligible for deactivation.
    /// </summary>
    private static async Task<IList<DocumentFontsData>> GetEligibleRecordsForDeactivationFromDb(
        IActorRef crudDbActor, string appId, string? docId)
    {
        // A null docId is forwarded unchanged in the query message.
        var message = new GetEligiblePsNamesForDeactivationMessage(appId, docId);
        var response = await crudDbActor.Ask<GetDocumentFontsDataResponse>(message, _dbOperationTimeout);
        return response.Records;
    }

    /// <summary>
    /// Filters eligible records down to PsNames that are still referenced by other documents/apps,
    /// and marks those PsNames as eligible for deactivation in the CRUD DB actor.
    /// </summary>
    private static async Task<HashSet<string>> FilterAndMarkPsNamesUsedInOtherDocsAsync(IActorRef crudDbActor,
            IList<DocumentFontsData> eligibleRecords, string appId, string? docId)
    {
        // Empty PsNames are dropped, but the sequence stays deferred and is not de-duplicated
        // before it goes into the message.
        var psNamesToCheck = eligibleRecords
            .Select(record => record.PsName)
            .Where(psName => !string.IsNullOrEmpty(psName));

        var psNamesUsedInOtherDocs =
            await GetPsNamesUsedInOtherDocsOrApps(crudDbActor, psNamesToCheck, appId, docId);
        
        // Skips the write round trip when no PsName is shared with another document or app.
        if (psNamesUsedInOtherDocs.Count > 0)
        {
            await MarkPsNamesAsEligibleForDeactivationAsync(crudDbActor, psNamesUsedInOtherDocs);
        }

        // This set compares PsNames case-sensitively, as built by GetPsNamesUsedInOtherDocsOrApps.
        return psNamesUsedInOtherDocs;
    }

    private static async Task<HashSet<string>> FilterAndMarkFontMd5sUsedInOtherDocsAsync(IActorRef crudDbActor,
        IList<DocumentFontsData> eligibleRecords, string appId, string? docId)
    {
        // MD5s are de-duplicated ignoring case and turned into a list, so an empty list can return
        // early without a query.
        var fontMd5sToCheck = eligibleRecords
            .Select(record => record.FontMd5)
            .Where(fontMd5 => !string.IsNullOrEmpty(fontMd5))
            .Distinct(StringComparer.OrdinalIgnoreCase)
            .ToList();

        if (fontMd5sToCheck.Count == 0)
        {
            return new HashSet<string>();
        }

        var md5sUsedInOtherDocs =
            await GetFontMd5SUsedInOtherDocsOrApps(crudDbActor, fontMd5sToCheck, appId, docId);

        // No shared MD5 means no PsNames to look up or mark; the empty set is returned as is.
        if (md5sUsedInOtherDocs.Count == 0)
        {
            return md5sUsedInOtherDocs;
        }

        // When MD5 is used in other docs, mark the corresponding PsNames eligible too.
        var psNamesForMd5s =
            await GetPsNamesForFontMd5SInOtherDocsOrApps(crudDbActor, md5sUsedInOtherDocs, appId, docId);

        if (psNamesForMd5s.Count > 0)
        {
            await MarkPsNamesAsEligibleForDeactivationAsync(crudDbActor, psNamesForMd5s);
        }

        return md5sUsedInOtherDocs;
    }
    
    // Determines whether a single eligible record, given the prefetched "still used" sets,
    // is truly eligible for deactivation.
    private static bool IsRecordEligibleForDeactivation(DocumentFontsData record,
        HashSet<string> psNamesUsedInOtherDocs, HashSet<string> md5sUsedInOtherDocs)
    {
        // Example: row ("Foo", "m1"). If "Foo" is shared, the result is false; otherwise it is
        // false only if "m1" is shared. A row with an empty PsName is never eligible, and one with
        // an empty FontMd5 depends on its PsName alone.
        if (string.IsNullOrEmpty(record.PsName) || psNamesUsedInOtherDocs.Contains(record.PsName))
        {
            return false;
        }
        
        return string.IsNullOrEmpty(record.FontMd5) || !md5sUsedInOtherDocs.Contains(record.FontMd5);
    }

    /// <summary>
    /// Given a set of document font records (with PsName and FontMd5), resolves the MD5s of fonts
    /// that are currently temporarily activated by querying the FontSyncSupervisor
    /// FontActivationRecord state by MD5 and, as a fallback, by PsName.
    /// </summary>
    private static async Task<HashSet<string>> ResolveTemporaryActivatedMd5sAsync(
        IActorRef fontSyncSupervisor, IList<DocumentFontsData> records)
    {
        // The result compares case-insensitively, so MD5s from both lookups merge without
        // duplicates that differ only in case.
        var result = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        var psNamesForFallback = new List<string>();

        // 1. If record has FontMd5, use FontActivationRecord state.
        var recordsWithMd5 = records.Where(record => !string.IsNullOrEmpty(record.FontMd5)).ToList();
        // Rows with no MD5 go straight to the PsName lookup.
        foreach (var record in records.Where(record => string.IsNullOrEmpty(record.FontMd5)))
        {
            psNamesForFallback.Add(record.PsName);
        }

        if (recordsWithMd5.Count > 0)
        {
            // Each MD5 is sent once ignoring case, but the loop below still visits every record,
            // so duplicate rows are checked against the same response.
            var getRecordsMessage = new GetFontActivationRecordsByMdFives(
                recordsWithMd5.Select(record => record.FontMd5).Distinct(StringComparer.OrdinalIgnoreCase).ToList());
            var response =
                await fontSyncSupervisor.Ask<GetFontActivationRecordsResponse>(getRecordsMessage);

            foreach (var record in recordsWithMd5)
            {
                // A record falls back to the PsName lookup both when its MD5 has no entry and when
                // none of its entries is a temporary activation.
                if (!TryAddTemporaryActivatedMd5FromRecords(response, record.FontMd5, result))
                {
                    // Fallback if not found in this md5
                    psNamesForFallback.Add(record.PsName);
                }
            }
        }

        // 2. For PsNames (if no md5, or MD5 not found in activation records), look up temporary activations by PsName
        if (psNamesForFallback.Count > 0)
        {
            // Whatever the PsName lookup finds is merged into the same result, so one font can be
            // resolved by either path.
            var crudMd5s = await GetTemporaryActivatedMd5sByPsNamesAsync(fontSyncSupervisor, psNamesForFallback);
            result.UnionWith(crudMd5s);
        }

        return result;
    }

    private static bool TryAddTemporaryActivatedMd5FromRecords(
        GetFontActivationRecordsResponse response, string fontMd5, HashSet<string> result)
    {
        // Returns true only when at least one entry is a temporary activation with a non-empty
        // MD5.
        if (!response.ActivationRecords.TryGetValue(fontMd5, out var records))
        {
            return false;
        }

        var foundInRecords = false;
        // Only treat fonts as "currently activated" when the FontActivationRecord
        // says the activation type is Temporary and the state is ActivationStarted.
        foreach (var md5 in records.Where(IsFontTemporaryActivated).Select(record => record.FontMd5)
                     .Where(md5 => !string.IsNullOrEmpty(md5)))
        {
            // Adds the MD5 stored on the activation entry, not the queried value, so the two may
            // differ in case.
            result.Add(md5);
            foundInRecords = true;
        }

        return foundInRecords;
    }

    private static async Task MarkPsNamesAsEligibleForDeactivationAsync(IActorRef crudDbActor,
        IEnumerable<string> psNames)
    {
        // Marks are sent as one message and the reply is discarded; a timeout throws to the
        // caller.
        var markEligibleMessage = new MarkPsNamesAsEligibleForDeactivationMessage(psNames);
        _ = await crudDbActor.Ask<MarkPsNamesAsEligibleForDeactivationResponse>(
            markEligibleMessage, _dbOperationTimeout);
    }

    private static async Task<HashSet<string>> GetPsNamesUsedInOtherDocsOrApps(IActorRef crudDbActor,
        IEnumerable<string> psNames, string appId, string? docId)
    {
        // Uses the default comparer, so PsNames that differ only in case count as different names.
        var result = new HashSet<string>();
        var message = new GetPsNamesUsedInOtherDocsOrApps(psNames, appId, docId);
        var response =
            await crudDbActor.Ask<GetPsNamesUsedInOtherDocsOrAppsResponse>(message, _dbOperationTimeout);
        foreach (var psName in response.PsNames)
        {
            result.Add(psName);
        }

        return result;
    }

    private static async Task<HashSet<string>> GetFontMd5SUsedInOtherDocsOrApps(IActorRef crudDbActor,
        IEnumerable<string> fontMd5s, string appId, string? docId)
    {
        // MD5 matches ignore case here, unlike the PsName set above.
        var result = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        var message = new GetFontMd5SUsedInOtherDocsOrApps(fontMd5s, appId, docId);
        var response =
            await crudDbActor.Ask<GetFontMd5SUsedInOtherDocsOrAppsResponse>(message);
        foreach (var md5 in response.FontMd5s)
        {
            result.Add(md5);
        }

        return result;
    }

    private static async Task<HashSet<string>> GetPsNamesForFontMd5SInOtherDocsOrApps(IActorRef crudDbActor,
        IEnumerable<string> fontMd5s, string appId, string? docId)
    {
        var result = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        // Maps shared MD5s back to the PsNames that use them in other documents or apps, so those
        // names can be marked too.
        var message =
            new GetPsNamesForFontMd5SInOtherDocsOrApps(fontMd5s, appId, docId);
        var response =
            await crudDbActor.Ask<GetPsNamesForFontMd5SInOtherDocsOrAppsResponse>(message);
        foreach (var psName in response.PsNames)
        {
            result.Add(psName);
        }

        return result;
    }

    private static async Task<HashSet<string>> GetTemporaryActivatedMd5sByPsNamesAsync(IActorRef fontSyncSupervisor,
        IEnumerable<string> psNames)
    {
        // Uses the default comparer; the caller merges it into its case-insensitive result.
        var result = new HashSet<string>();
        var message = new GetFontActivationRecordsByPsNames(psNames);
        var response =
            await fontSyncSupervisor.Ask<GetFontActivationRecordsResponse>(message, _fontSyncOperationTimeout);
        // Every returned group is scanned, whichever PsName it is keyed by.
        foreach (var set in response.ActivationRecords)
        {
            foreach (var md5 in set.Value.Where(r => !string.IsNullOrEmpty(r.FontMd5) && IsFontTemporaryActivated(r))
                         .Select(r => r.FontMd5))
            {
                result.Add(md5);
            }
        }

        return result;
    }

    /// <summary>
    /// Both conditions must hold, so permanent activations and any other state are never reported
    /// for deactivation.
    /// </summary>
    private static bool IsFontTemporaryActivated(FontActivationRecord record)
        => record.ActivationType == ActivationType.Temporary &&
           record.State == FontActivationState.Activated;
} // class DocumentFontsOpsHelper
