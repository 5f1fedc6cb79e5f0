/*
 * Runs the activation phase of a document-opened request: it applies PostScript-name conflict
 * results to the eligible fonts, matches each remaining font against its activation records, and
 * sorts the fonts into already activated, needing activation, or local without a record. Fonts
 * that need activation become ActivateFont requests, which are sent to the font sync supervisor as
 * one batch. Shared pending fields (all fonts, missing access, PsName conflicts, DeRelease and the
 * error categories) fill up across these calls and are read each time a DOCUMENT_OPENED_RESPONSE
 * is built, so each must be set before the send that reports it. Responses come in stages: an
 * initial one (skipped when an early one was already sent), an intermediate one with conflict and
 * DeRelease data, and a final or all-already-activated one. Failures are turned into error-coded
 * FontInfo in the pending categories instead of propagating.
 */
using System.Linq;
using Akka.Actor;
using Akka.Event;
using Quanero.PluginManagement.Contracts.Enums;
using Quanero.PluginManagement.Contracts.Models;
using Quanero.PluginManagement.Services;
using Quanero.Sync.Contracts.ActorMessages;

namespace Quanero.PluginManagement.Actors;

public partial class DocumentOpenedEventActor : PluginEventActorBase, IWithUnboundedStash
{
    /// <summary>
    /// Applies one conflict verdict to one font entry. The three outcomes are independent: one font
    /// can be removed from the eligible set, routed to DeRelease and also yield a conflict group.
    /// Removal changes the passed dictionary, so a caller must not be enumerating that same
    /// dictionary directly while calling this.
    /// </summary>
    private void ProcessConflictAndUpdateFont(
        KeyValuePair<string, InternalFontData> fontEntry,
        Dictionary<string, InternalFontData> fontsEligibleForActivation,
        Dictionary<string, IList<Quanero.Database.Contracts.Models.Unified.FontActivationRecord>> allActivationRecords,
        List<PsConflictGroup> psNameConflictGroups,
        List<InternalFontData> conflictDeReleaseFonts)
    {
        var (shouldRemove, conflictGroup, isDeRelease) = ProcessSinglePsNameConflict(fontEntry, allActivationRecords);

        Logger.Info(
            "[CONFLICT-PROCESSING] ProcessSinglePsNameConflict result - Key: {0}, ShouldRemove: {1}, ConflictGroup: {2}, DeRelease: {3}",
            fontEntry.Key, shouldRemove, conflictGroup != null ? "Yes" : "No", isDeRelease);

        if (shouldRemove)
        {
            RemoveFontDueToConflict(fontEntry, fontsEligibleForActivation);
        }
        else
        {
            Logger.Info("[CONFLICT-PROCESSING] KEPT - Key: {0}, PsName: {1}",
                fontEntry.Key, fontEntry.Value.PostScriptName);
        }

        // DeRelease routing does not depend on shouldRemove, so a font can end up both kept for
        // activation and listed for DeRelease.
        if (isDeRelease)
        {
            conflictDeReleaseFonts.Add(fontEntry.Value);
            Logger.Info("[CONFLICT-PROCESSING] Font routed to DeRelease - Key: {0}, PsName: {1}",
                fontEntry.Key, fontEntry.Value.PostScriptName);
        }

        // Groups are only collected here; MergeAndStoreConflictGroups later folds them into the
        // pending conflict info.
        if (conflictGroup != null)
        {
            Logger.Info("[CONFLICT-PROCESSING] Conflict group created with {0} font(s)",
                conflictGroup.Fonts?.Count ?? 0);
            psNameConflictGroups.Add(conflictGroup);
        }
    }

    /// <summary>
    /// Removal is by key only; a key already absent leaves the dictionary unchanged, because
    /// Dictionary.Remove then just returns false.
    /// </summary>
    private void RemoveFontDueToConflict(KeyValuePair<string, InternalFontData> fontEntry, Dictionary<string, InternalFontData> fontsEligibleForActivation)
    {
        Logger.Info("[CONFLICT-PROCESSING] REMOVED (conflict detected) - Key: {0}, PsName: {1}",
            fontEntry.Key, fontEntry.Value.PostScriptName);
        fontsEligibleForActivation.Remove(fontEntry.Key);
    }

    private void LogConflictResolutionSummary(Dictionary<string, InternalFontData> fontsEligibleForActivation, List<PsConflictGroup> psNameConflictGroups)
    {
        Logger.Info("[CONFLICT-PROCESSING] Completed - {0} font(s) remain eligible for activation, {1} conflict group(s) created",
            fontsEligibleForActivation.Count, psNameConflictGroups.Count);

        // The per-font listing is written only when at least one conflict group exists, which
        // keeps the log short on documents without conflicts.
        if (psNameConflictGroups.Count > 0)
        {
            Logger.Info("[PSNAME-CONFLICT] {0} PsName conflict group(s) excluded from activation, {1} font(s) remain",
                psNameConflictGroups.Count, fontsEligibleForActivation.Count);

            LogRemainingEligibleFonts(fontsEligibleForActivation);
        }
    }

    private void LogRemainingEligibleFonts(Dictionary<string, InternalFontData> fontsEligibleForActivation)
    {
        foreach (var font in fontsEligibleForActivation.Values)
        {
            Logger.Info("[PSNAME-CONFLICT] Font: {0}, MD5: {1}, PostScriptName: {2}",
                font.PostScriptName ?? "(null)",
                font.Md5 ?? "(null)",
                font.FontSenseId ?? "(null)");
        }
    }

    /// <summary>
    /// Appends the new groups after those already pending and replaces the pending info with a new
    /// instance. A null pending info counts as empty. No de-duplication is done: 2 pending groups
    /// plus 1 new group give 3.
    /// </summary>
    private void MergeAndStoreConflictGroups(List<PsConflictGroup> psNameConflictGroups)
    {
        var mergedGroups = (_pendingPsConflictsInfo?.Data ?? [])
            .Concat(psNameConflictGroups)
            .ToList();
        _pendingPsConflictsInfo = new PsConflictInfo(mergedGroups);
    }

    /// <summary>
    /// Looks up records in this order: by MD5 key, then through an already activated variation of
    /// the same PostScript name, then by the PostScript name used as a key. Returns null with an
    /// empty match label when none of the three hits. The variation branch changes the font it is
    /// given.
    /// </summary>
    private (IList<Quanero.Database.Contracts.Models.Unified.FontActivationRecord>? Records, string MatchedBy) FindActivationRecordsForFont(
        InternalFontData font,
        Dictionary<string, IList<Quanero.Database.Contracts.Models.Unified.FontActivationRecord>> allActivationRecords)
    {
        // The record dictionary is keyed by both MD5 and PostScript-name strings, so each step
        // below is a plain key lookup.
        if (!string.IsNullOrEmpty(font.Md5) && allActivationRecords.TryGetValue(font.Md5, out var records))
        {
            return (records, $"MD5: {font.Md5}");
        }

        // Check if any variation of this PsName was already activated
        if (!string.IsNullOrEmpty(font.PostScriptName) &&
            _allVariationsForConflicts != null &&
            _allVariationsForConflicts.TryGetValue(font.PostScriptName, out var allVariations))
        {
            // Only a non-null result from the variation lookup changes the flow; a null result
            // falls through to the PsName lookup below.
            var activatedVariation = FindActivatedVariation(allVariations, allActivationRecords);
            if (activatedVariation != null)
            {
                if (activatedVariation.Source == Quanero.Database.Contracts.Enums.FontSource.Local)
                {
                    // The activated variation is local, so keep this font for activation as a local font
                    Logger.Info("[CONFLICT-PROCESSING] PsName={0}: {1} variations exist, but MD5={2} is local - keeping for activation",
                        font.PostScriptName, allVariations.Count, activatedVariation.FontMd5);
                    // Clearing the 3pf flag and the accesses makes IsLocalFont and
                    // BuildActivationRequests treat this font as local later on.
                    font.Is3pf = false;
                    font.Accesses = [];
                }
                // Use the activated variation's MD5
                font.Md5 = activatedVariation.FontMd5;
                // The font's MD5 was overwritten just above, so later steps (the already-activated
                // MD5 list and the activation requests) use the activated variation's MD5 and not
                // the document's own.
                return (allActivationRecords[activatedVariation.FontMd5], $"MD5: {activatedVariation.FontMd5} (activated variation)");
            }
        }

        if (!string.IsNullOrEmpty(font.PostScriptName) && allActivationRecords.TryGetValue(font.PostScriptName, out var psNameRecords))
        {
            return (psNameRecords, $"PsName: {font.PostScriptName}");
        }

        return (null, "");
    }

    /// <summary>
    /// Sorts every eligible font into exactly one of three lists. Example: a remote font with
    /// records but none in the Activated state goes to NeedsActivation; a local font with no
    /// records goes to LocalNoRecordFailed; a local font with records, none activated, still goes
    /// to NeedsActivation. On an exception, Success is false and all three lists are empty.
    /// </summary>
    private (bool Success, List<InternalFontData> NeedsActivation, List<InternalFontData> LocalNoRecordFailed, List<InternalFontData> AlreadyActivated) ClassifyFontActivationState(
        Dictionary<string, InternalFontData> fontsEligibleForActivation,
        Dictionary<string, IList<Quanero.Database.Contracts.Models.Unified.FontActivationRecord>> allActivationRecords)
    {
        try
        {
            var alreadyActivatedFonts = new List<InternalFontData>();
            var needsActivationFonts = new List<InternalFontData>();
            var localNoRecordFailedFonts = new List<InternalFontData>();

            foreach (var font in fontsEligibleForActivation.Values)
            {
                var (records, matchedBy) = FindActivationRecordsForFont(font, allActivationRecords);

                // One Activated record is enough, whichever state the other records of the same
                // key are in.
                if (records is { Count: > 0 } && records.Any(r => r.State == Quanero.Database.Contracts.Enums.FontActivationState.Activated))
                {
                    Logger.Debug("Already Activated: {0} (matched by {1})", font.PostScriptName ?? font.FontSenseId ?? Unknown, matchedBy);
                    alreadyActivatedFonts.Add(font);
                }
                else
                {
                    // Local font with no activation record: mark it as a failed local activation
                    // instead of sending it through the activation pipeline.
                    var isLocalFont = IsLocalFont(font);
                    // The local-without-record rule applies only when nothing matched at all. A
                    // null or empty record list both count as no record.
                    if (isLocalFont && (records == null || records.Count == 0))
                    {
                        Logger.Info(
                            "[CLASSIFY] Local font has no activation record, marking as failed: PsName={0}, MD5={1}",
                            font.PostScriptName ?? Unknown, font.Md5 ?? Unknown);
                        localNoRecordFailedFonts.Add(font);
                        continue;
                    }

                    Logger.Debug("Needs activation: PsName={0}, Md5={1}", font.PostScriptName ?? Unknown, font.Md5 ?? Unknown);
                    needsActivationFonts.Add(font);
                }
            }

            // After this log, the already-activated MD5 field is rebuilt from scratch on every
            // call, and fonts without an MD5 are left out of it.
            Logger.Info("Font activation analysis: AlreadyActivated={0}, NeedsActivation={1}, LocalNoRecordFailed={2}",
                alreadyActivatedFonts.Count, needsActivationFonts.Count, localNoRecordFailedFonts.Count);

            // Store MD5s of the fonts that are already activated
            _alreadyActivatedMissingMd5s = alreadyActivatedFonts
                .Where(f => !string.IsNullOrEmpty(f.Md5))
                .Select(f => f.Md5!)
                .ToList();

            return (Success: true, NeedsActivation: needsActivationFonts, LocalNoRecordFailed: localNoRecordFailedFonts, AlreadyActivated: alreadyActivatedFonts);
        }
        catch (Exception ex)
        {
            // Callers must check Success. The empty lists returned on failure would otherwise look
            // like a document with nothing to activate.
            Logger.Error(ex, "Error in ClassifyFontActivationState, aborting activation");

            // The three categories are overwritten with a TechnicalIssue error so that later
            // responses report the failure instead of stale data.
            _pendingTechnicalIssuesInfo = FontInfo.WithError(FontCategoryErrorCode.TechnicalIssue);
            _pendingAutoActivatedInfo = FontInfo.WithError(FontCategoryErrorCode.TechnicalIssue);
            _pendingUnAvailableInfo = FontInfo.WithError(FontCategoryErrorCode.TechnicalIssue);
            return (Success: false, NeedsActivation: new List<InternalFontData>(), LocalNoRecordFailed: new List<InternalFontData>(), AlreadyActivated: new List<InternalFontData>());
        }
    }

    /// <summary>
    /// Saves the document's fonts, then sets up the pending all-fonts and missing-access info, then
    /// sends the initial response. The database is awaited before anything is sent. The save uses
    /// every font of the plug-in, while the response only lists the eligible ones.
    /// </summary>
    private async Task SaveDocumentFontsAndSendInitialResponse(DocumentMetaData documentMetaData, PluginMetaData pluginMetaData,
        Dictionary<string, InternalFontData> allFontsForPlugin, Dictionary<string, InternalFontData> fontsEligibleForActivation,
        string documentPath, string? requestFrom, string? correlationId, bool sendAsInitialResponse = true)
    {
        var fontsToSaveInDb = GetFontsToSaveInDb(allFontsForPlugin);
        LogDocumentOpenedDebugDetails(fontsEligibleForActivation.Values, allFontsForPlugin.Values, fontsToSaveInDb.Values);
        await SaveFontsWithSourceAsync(documentMetaData, pluginMetaData, fontsToSaveInDb);

        _pendingAllFontsInfo = BuildFontInfoFromInternalData(fontsEligibleForActivation.Values);
        // totalFonts counts the converted eligible fonts; it is used only in the send log.
        var totalFonts = _pendingAllFontsInfo.Data?.Count ?? 0;

        // This must run before the send below, because the response reads
        // _pendingMissingAccessInfo from the field, not from a parameter.
        _pendingMissingAccessInfo = BuildMissingAccessInfo();

        SendDocumentOpenedResponseIfNeeded(requestFrom, correlationId, documentMetaData.Name, documentPath, _pendingAllFontsInfo, totalFonts, sendAsInitialResponse);
    }

    /// <summary>
    /// The document's fonts as they are stored for it, keyed by PostScript name. Fonts without a
    /// PostScript name are left out, and the first font wins when two share a name.
    /// </summary>
    private static Dictionary<string, InternalFontData> GetFontsToSaveInDb(Dictionary<string, InternalFontData> allFontsForPlugin)
    {
        // Example: fonts A and B both named X plus C with no name give {X: A}. DistinctBy removes
        // the duplicate first, so ToDictionary never meets a repeated key.
        return allFontsForPlugin.Values
            .Where(f => !string.IsNullOrEmpty(f.PostScriptName))
            .DistinctBy(f => f.PostScriptName)
            .ToDictionary(f => f.PostScriptName!, f => f);
    }

    /// <summary>
    /// Replaces the stored document fonts (keeping their activation hints). The saved fonts are
    /// flagged as eligible for deactivation; on close only those this service activated
    /// temporarily are deactivated.
    /// </summary>
    private Task SaveFontsWithSourceAsync(DocumentMetaData documentMetaData, PluginMetaData pluginMetaData,
        Dictionary<string, InternalFontData> fontsToSaveInDb)
    {
        // The same dictionary is passed as both font arguments of the helper.
        return _pluginEventsProcessingHelper.ProcessDocumentToSaveFontsDataInDb(
            documentMetaData, pluginMetaData, fontsToSaveInDb, fontsToSaveInDb);
    }

    private static FontInfo BuildFontInfoFromInternalData(IEnumerable<InternalFontData> fonts)
    {
        // Each font is converted in enumeration order into a FontItem, and the result is
        // materialized into a list.
        return new FontInfo(fonts.Select(MessageParsingService.ConvertToFontItem).ToList());
    }

    /// <summary>
    /// Rebuilds the pending missing-access category (groups ordered and counted as in the
    /// two-list overload). Stays null while nothing was separated, so responses show it pending.
    /// </summary>
    private MissingAccessInfo? BuildMissingAccessInfo()
    {
        // No earlier separation means no category yet; returning null keeps it pending in
        // responses.
        if (_pendingMissingAccessInfo == null)
        {
            return null;
        }

        var groups = _pendingMissingAccessInfo.Data;
        // Splits the existing groups by access type: fonts of groups marked AccessCanRequest go
        // into the first list, and fonts of every other group into the second. Example: groups
        // [CanRequest: A, B] and [other: C] give ([A, B], [C]) before regrouping.
        return BuildMissingAccessInfo(
            groups.Where(g => g.AccessType == AccessCanRequest).SelectMany(g => g.Fonts).ToList(),
            groups.Where(g => g.AccessType != AccessCanRequest).SelectMany(g => g.Fonts).ToList());
    }

    /// <summary>
    /// A failure in the missing-fonts pipeline: the plug-in gets an error reply for the document
    /// and the pending state of this request is dropped.
    /// </summary>
    private Task HandleFontsMissingException(Exception ex, string requestFrom, string correlationId, string? documentPath)
    {
        // The error reply carries the exception message and the document path, and its Host is set
        // to the requester.
        var errorResponse = ResponseBuilderService.GetFailureResponse("missing fonts processing", ex.Message, documentPath);
        errorResponse.Host = requestFrom;
        SendResponse("DOCUMENT_OPENED_RESPONSE", requestFrom, correlationId, errorResponse);
        // Pending state is cleared only after the reply is sent, so the next request starts
        // without this request's categories.
        CleanupPendingState();
        return Task.CompletedTask;
    }

    private void LogDocumentOpenedDebugDetails(IEnumerable<InternalFontData> fontsEligibleForActivation, IEnumerable<InternalFontData> allFontsForPlugin, IEnumerable<InternalFontData> fontsToSaveInDb)
    {
        // Returns early so the three enumerations run only when debug logging is on.
        if (!Logger.IsDebugEnabled)
        {
            return;
        }

        foreach (var font in fontsEligibleForActivation)
        {
            Logger.Debug("[DOCUMENT-OPENED] (fontsEligibleForActivation) Font PostScriptName: {0}, MD5: {1}, FontSenseId: {2}",
                font.PostScriptName ?? "(null)",
                font.Md5 ?? "(null)",
                font.FontSenseId ?? "(null)");
        }

        foreach (var font in allFontsForPlugin)
        {
            Logger.Debug("[DOCUMENT-OPENED] (allFontsForPlugin) Font PostScriptName: {0}, MD5: {1}, FontSenseId: {2}",
                font.PostScriptName ?? "(null)",
                font.Md5 ?? "(null)",
                font.FontSenseId ?? "(null)");
        }

        foreach (var font in fontsToSaveInDb)
        {
            Logger.Debug("[DOCUMENT-OPENED] (fontsToSaveInDb/missingFonts) Font PostScriptName: {0}, MD5: {1}, FontSenseId: {2}",
                font.PostScriptName ?? "(null)",
                font.Md5 ?? "(null)",
                font.FontSenseId ?? "(null)");
        }
    }

    /// <summary>
    /// Builds and sends a success response from the given all-fonts info and the pending
    /// missing-access info. An initial response leaves incorrect-project-fonts, version-conflict
    /// and project info null. A non-initial call is never skipped, even after an early response.
    /// </summary>
    private void SendDocumentOpenedResponseIfNeeded(string? requestFrom, string? correlationId, string documentName, string documentPath, FontInfo allFontsInfo, int totalFonts, bool sendAsInitialResponse)
    {
        // Skip if early initial response already sent
        if (sendAsInitialResponse && _earlyInitialResponseSent)
        {
            Logger.Info("Skipped duplicate initial DOCUMENT_OPENED_RESPONSE (early response already sent); will update via intermediate/final");
            return;
        }

        // Build response
        var initialResponse = ResponseBuilderService.BuildDocumentOpenedSuccessResponse(
            new DocumentOpenedResponseParams
            {
                Host = requestFrom,
                DocumentName = documentName,
                DocumentPath = documentPath,
                DocumentId = _pendingDocumentId,
                AllFontsInfo = allFontsInfo,
                MissingAccessInfo = _pendingMissingAccessInfo,
                // Settings info is sent only with non-initial responses.
                IncorrectProjectFontsInfo = sendAsInitialResponse ? null : GetIncorrectProjectFontsInfoForResponse(),
                FontVersionConflicts = sendAsInitialResponse ? null : GetFontVersionConflictsForResponse(),
                ProjectInfo = sendAsInitialResponse ? null : BuildProjectInfoResponse(),
                Message = "Font data processed successfully",
                IsInitialResponse = sendAsInitialResponse
            });

        // Send response
        SendResponse("DOCUMENT_OPENED_RESPONSE", requestFrom, correlationId, initialResponse);

        // The whole response object is written to the log together with the fonts count.
        Logger.Info("Sent DOCUMENT_OPENED_RESPONSE to {0}: {1} fonts, document: {2}, isInitial={3}, response: {4}, CorrelationId: {CorrelationId}",
            requestFrom,
            totalFonts,
            Path.GetFileName(documentPath),
            sendAsInitialResponse,
            initialResponse,
            correlationId ?? "N/A");
    }

    /// <summary>
    /// Sends the mid-pipeline update with missing-access, PsName conflict and DeRelease data. A
    /// missing all-fonts info becomes an empty FontInfo. Any failure while building or sending is
    /// only logged as a warning, so the pipeline goes on, and the method always returns a completed
    /// task.
    /// </summary>
    private Task SendIntermediateResponseAsync(string requestFrom, string? correlationId, string documentPath)
    {
        try
        {
            var response = ResponseBuilderService.BuildDocumentOpenedSuccessResponse(
                new DocumentOpenedResponseParams
                {
                    Host = requestFrom,
                    DocumentName = Path.GetFileName(documentPath),
                    DocumentPath = documentPath,
                    DocumentId = _pendingDocumentId,
                    AllFontsInfo = _pendingAllFontsInfo ?? FontInfo.Empty(),
                    MissingAccessInfo = _pendingMissingAccessInfo,
                    DeReleaseInfo = _pendingDeReleaseInfo,
                    PsConflictsInfo = _pendingPsConflictsInfo,
                    // Incorrect/conflicts: deferred to final — see comment in SendDocumentOpenedResponseIfNeeded.
                    IncorrectProjectFontsInfo = null,
                    ProjectInfo = null,
                    IsIntermediateResponse = true,
                    Message = "PsConflict and DeRelease data available"
                });

            SendResponse("DOCUMENT_OPENED_RESPONSE", requestFrom, correlationId, response);
            Logger.Info("Sent intermediate DOCUMENT_OPENED_RESPONSE to {0} with MissingAccess, PsConflict and DeRelease data, response: {1}, CorrelationId: {CorrelationId}",
                requestFrom, response, correlationId ?? "N/A");
        }
        catch (Exception ex)
        {
            Logger.Warning(ex, "Failed to send intermediate response, CorrelationId: {CorrelationId}", correlationId);
        }

        return Task.CompletedTask;
    }

    /// <summary>
    /// Turns each font with an MD5 into a temporary activation request marked ActivityMonitor, with
    /// local or remote chosen by IsLocalFont. Example: three fonts, one without an MD5, give two
    /// requests. An empty input gives an empty list.
    /// </summary>
    private List<ActivateFont> BuildActivationRequests(List<InternalFontData> needsActivationFonts, string? correlationId)
    {
        var requests = new List<ActivateFont>();

        foreach (var font in needsActivationFonts)
        {
            // The MD5 is the request key (FontMd5), so a font without one cannot be requested and
            // is dropped with a warning.
            if (string.IsNullOrEmpty(font.Md5))
            {
                Logger.Warning("Skipping font {0} - missing MD5, CorrelationId: {CorrelationId}",
                    font.PostScriptName ?? "Unknown", correlationId);
                continue;
            }

            requests.Add(new ActivateFont
            {
                FontMd5 = font.Md5,
                CorrelationId = correlationId,
                Source = Quanero.Database.Contracts.Enums.RequestSource.ActivityMonitor,
                ActivationType = Quanero.Database.Contracts.Enums.ActivationType.Temporary,
                FontSource = IsLocalFont(font) ? Quanero.Database.Contracts.Enums.FontSource.Local : Quanero.Database.Contracts.Enums.FontSource.Remote,
                ActivationId = font.ActivationId,
                PsName = font.PostScriptName ?? string.Empty,
                StyleId = font.StyleId ?? string.Empty,
                Is3pf = font.Is3pf ?? false,
                ActivationContext = Quanero.Database.Contracts.Helpers.ActivationContextHelper.CreateVariation(font.StyleId, font.Is3pf)
            });
        }

        return requests;
    }

    private async Task<bool> QueueFontActivationAsync(List<ActivateFont> activateFontRequests, string? requestFrom, string? correlationId, string? documentPath)
    {
        try
        {
            // Besides the log, the step below uses the first request's type for the whole batch;
            // an empty batch falls back to Temporary.
            Logger.Info("Sending activation request for {0} fonts", activateFontRequests.Count);

            // Capture the batch's activation type for the result-handling phase.
            _pendingActivationType = activateFontRequests.Count > 0
                ? activateFontRequests[0].ActivationType
                : Quanero.Database.Contracts.Enums.ActivationType.Temporary;

            // Waits up to 30 seconds for the supervisor to reply to the whole batch.
            var response = await _fontSyncSupervisor.Ask<FontActivationDeactivationResponse>(
                new ActivateFonts(activateFontRequests), TimeSpan.FromSeconds(30));

            // On a reported failure, technical issues and auto-activated are overwritten with the
            // bridge error, while unavailable is set only when still null (??=), so unavailable
            // entries gathered earlier survive. The final error response is then sent and false is
            // returned.
            if (!response.Success)
            {
                Logger.Error(response.Exception, "FontSyncSupervisor returned failure, CorrelationId: {CorrelationId}", correlationId);
                _pendingTechnicalIssuesInfo = FontInfo.WithError(FontCategoryErrorCode.ActivationBridgeError);
                _pendingAutoActivatedInfo = FontInfo.WithError(FontCategoryErrorCode.ActivationBridgeError);
                _pendingUnAvailableInfo ??= FontInfo.WithError(FontCategoryErrorCode.ActivationBridgeError);
                await SendFinalResponseWithErrorsAsync(requestFrom, correlationId, documentPath);
                return false;
            }

            Logger.Info("Activation queued, switching to Busy state, CorrelationId: {CorrelationId}", correlationId ?? "N/A");
            // True is returned only after the supervisor confirmed the batch; every failure path
            // has already sent a final error response and returns false.
            return true;
        }
        catch (TimeoutException ex)
        {
            // A TimeoutException is reported as ActivationTimeout; any other exception falls to
            // the general handler below and becomes ActivationError.
            Logger.Error(ex, "Timeout queuing font activation, CorrelationId: {CorrelationId}", correlationId);
            _pendingTechnicalIssuesInfo = FontInfo.WithError(FontCategoryErrorCode.ActivationTimeout);
            _pendingAutoActivatedInfo = FontInfo.WithError(FontCategoryErrorCode.ActivationTimeout);
            _pendingUnAvailableInfo ??= FontInfo.WithError(FontCategoryErrorCode.ActivationTimeout);
            await SendFinalResponseWithErrorsAsync(requestFrom, correlationId, documentPath);
            return false;
        }
        catch (Exception ex)
        {
            Logger.Error(ex, "Error queuing font activation, CorrelationId: {CorrelationId}", correlationId);
            _pendingTechnicalIssuesInfo = FontInfo.WithError(FontCategoryErrorCode.ActivationError);
            _pendingAutoActivatedInfo = FontInfo.WithError(FontCategoryErrorCode.ActivationError);
            _pendingUnAvailableInfo ??= FontInfo.WithError(FontCategoryErrorCode.ActivationError);
            await SendFinalResponseWithErrorsAsync(requestFrom, correlationId, documentPath);
            return false;
        }
    }

    /// <summary>
    /// Final response for a document whose fonts need no activation. Incorrect project fonts are
    /// resolved first, because the response reads them. Technical issues and auto-activated are
    /// sent empty, and a null missing-access info becomes an empty one.
    /// </summary>
    private async Task SendAllFontsAlreadyActivatedResponseAsync(string? requestFrom, string? correlationId, string? documentPath)
    {
        await TryResolveIncorrectProjectFontsAsync();

        // Unavailable combines three sources in this order: fonts known only by PostScript name,
        // local fonts whose activation failed, then any pending unavailable items. Example: 1 + 2
        // + 0 gives 3 items.
        var unAvailableFonts = new List<FontItem>();
        if (_fontWithOnlyPsName is { Count: > 0 })
            unAvailableFonts.AddRange(_fontWithOnlyPsName.Select(MessageParsingService.ConvertToFontItem));
        if (_localActivationFailedFonts is { Count: > 0 })
            unAvailableFonts.AddRange(_localActivationFailedFonts.Select(MessageParsingService.ConvertToFontItem));
        if (_pendingUnAvailableInfo?.Data is { Count: > 0 })
            unAvailableFonts.AddRange(_pendingUnAvailableInfo.Data);

        var response = ResponseBuilderService.BuildDocumentOpenedSuccessResponse(
            new DocumentOpenedResponseParams
            {
                Host = requestFrom,
                DocumentName = Path.GetFileName(documentPath),
                DocumentPath = documentPath,
                DocumentId = _pendingDocumentId,
                AllFontsInfo = _pendingAllFontsInfo ?? FontInfo.Empty(),
                TechnicalIssuesInfo = FontInfo.Empty(),
                MissingAccessInfo = _pendingMissingAccessInfo ?? MissingAccessInfo.Empty(),
                IncorrectProjectFontsInfo = GetIncorrectProjectFontsInfoForResponse(),
                FontVersionConflicts = GetFontVersionConflictsForResponse(),
                AutoActivatedInfo = FontInfo.Empty(),
                DeReleaseInfo = _pendingDeReleaseInfo,
                PsConflictsInfo = _pendingPsConflictsInfo,
                UnAvailableInfo = new FontInfo(unAvailableFonts),
                ProjectInfo = BuildProjectInfoResponse(),
                Message = "All fonts already activated"
            });

        // The DeRelease and PsName conflict data that were pending are repeated here, so this
        // single reply carries the complete result.
        SendResponse("DOCUMENT_OPENED_RESPONSE", requestFrom, correlationId, response);
        Logger.Info("Sent DOCUMENT_OPENED_RESPONSE to {0} with all fonts already activated, response: {1}, CorrelationId: {CorrelationId}",
            requestFrom, response, correlationId ?? "N/A");
    }
}
