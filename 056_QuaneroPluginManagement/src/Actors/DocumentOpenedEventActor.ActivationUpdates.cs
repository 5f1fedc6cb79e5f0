/*
 * Drives font activation for a document-opened request and ends it with a
 * DOCUMENT_OPENED_RESPONSE. ExecuteActivationOrSendImmediateResponse either answers at once or
 * queues activation, stores the request message and the fonts keyed by PostScript name, and
 * switches the actor to Busy. While Busy, HandleFontActivationUpdateAsync records each
 * FontStatusChanged event into _fontActivationStates, keyed by MD5. Once no tracked font is still
 * Initial, it saves variation hints, sends the final response and returns to Idle. Error paths put
 * error markers into any empty category info before sending, and CleanupPendingState clears the
 * per-document fields that all these methods share.
 */
using Quanero.Audit.Services;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.PluginManagement.Contracts.Enums;
using Quanero.PluginManagement.Contracts.Helpers;
using Quanero.PluginManagement.Contracts.Interfaces;
using Quanero.PluginManagement.Contracts.Models;
using Quanero.PluginManagement.Services;
using static Quanero.ZeroMqDealer.Contracts.ActorMessages.ZeroMqMessages;

namespace Quanero.PluginManagement.Actors
{
    public partial class DocumentOpenedEventActor : PluginEventActorBase
    {
        /// <summary>
        /// Entry point after the missing fonts are known: it returns early when nothing is tracked
        /// or nothing can be activated, and otherwise hands the requests to
        /// QueueFontActivationAsync and waits for status updates.
        /// </summary>
        private async Task ExecuteActivationOrSendImmediateResponse(
                            ZeroMqMessageReceived msg,
                            List<InternalFontData> needsActivationFonts,
                            string? requestFrom,
                            string correlationId,
                            string? documentPath,
                            Dictionary<string, InternalFontData> fontsByPostScriptName)
        {
            try
            {
                // With no tracked MD5 states there is nothing to wait for, so it answers and
                // clears state right away; no Become call is made on this path.
                if (_fontActivationStates == null || _fontActivationStates.Count == 0)
                {
                    Logger.Info("All fonts already activated, sending response immediately");
                    await SendAllFontsAlreadyActivatedResponseAsync(requestFrom, correlationId, documentPath);
                    CleanupPendingState();
                    return;
                }

                Logger.Info("Starting font activation for {0} fonts, CorrelationId: {CorrelationId}", needsActivationFonts.Count, correlationId);

                // Activation requests carry the message's own correlation id, or a fresh Guid when
                // it has none, while the correlationId parameter is what goes into the logs and
                // responses.
                var activationRequests = BuildActivationRequests(needsActivationFonts, msg.CorrelationId ?? Guid.NewGuid().ToString());

                // Both conditions must hold: zero built requests and a PostScript-name-only list
                // that exists and is empty. If _fontWithOnlyPsName is null the pattern fails, and
                // the code goes on to queue even an empty request list.
                if (activationRequests.Count == 0 && _fontWithOnlyPsName is { Count: 0 })
                {
                    Logger.Warning("No fonts to activate - all missing required fields (MD5), CorrelationId: {CorrelationId}", correlationId);
                    // Technical-issues and auto-activated infos are overwritten, but the
                    // unavailable info is only filled when empty, so categories computed earlier
                    // are kept.
                    _pendingTechnicalIssuesInfo = FontInfo.WithError(FontCategoryErrorCode.NoFontsToActivate);
                    _pendingAutoActivatedInfo  = FontInfo.WithError(FontCategoryErrorCode.NoFontsToActivate);
                    _pendingUnAvailableInfo   ??= FontInfo.WithError(FontCategoryErrorCode.NoFontsToActivate);
                    await SendFinalResponseWithErrorsAsync(requestFrom, correlationId, documentPath);
                    return;
                }
                // The message and font map are stored and Busy entered only when queuing reports
                // success; on false, nothing further is done here.
                if (await QueueFontActivationAsync(activationRequests, requestFrom, correlationId, documentPath))
                {
                    _pendingFontsMissingMsg = msg;
                    _pendingFontsByPsName = fontsByPostScriptName;
                    Become(Busy);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Error during font activation execution, CorrelationId: {CorrelationId}", msg.CorrelationId ?? "N/A");
                // The ??= operators keep any category info that was already computed and mark only
                // the empty ones as UnexpectedError.
                _pendingTechnicalIssuesInfo ??= FontInfo.WithError(FontCategoryErrorCode.UnexpectedError);
                _pendingAutoActivatedInfo   ??= FontInfo.WithError(FontCategoryErrorCode.UnexpectedError);
                _pendingUnAvailableInfo     ??= FontInfo.WithError(FontCategoryErrorCode.UnexpectedError);
                await SendFinalResponseWithErrorsAsync(requestFrom, correlationId, documentPath);
            }
        }

        /// <summary>
        /// Sends the final DOCUMENT_OPENED_RESPONSE in error state (no pending mandatory activations to complete).
        /// Uses pending category infos (TechnicalIssuesInfo / AutoActivatedInfo) set by FontActivationResponse or error handlers.
        /// </summary>
        private async Task SendFinalResponseWithErrorsAsync(string? requestFrom, string correlationId, string? documentPath)
        {
            // Runs first so that GetIncorrectProjectFontsInfoForResponse below reflects the
            // resolution result.
            await TryResolveIncorrectProjectFontsAsync();

            Logger.Info("Sending final response with category errors");

            // Name fallback order: the pending name, then the file name of the path, then the
            // whole path. For example, "C:\docs\a.indd" gives "a.indd", while a path ending in a
            // separator has an empty file name, so the full path is used.
            var documentName = _pendingDocumentName ?? "";
            if (string.IsNullOrEmpty(documentName))
            {
                var fileName = Path.GetFileName(documentPath);
                documentName = string.IsNullOrEmpty(fileName) ? documentPath : fileName;
            }
            // Unlike the other categories, AllFontsInfo is never left null here; it falls back to
            // an UnexpectedError marker.
            var allFontsInfo = _pendingAllFontsInfo ?? FontInfo.WithError(FontCategoryErrorCode.UnexpectedError);

            // The success builder is reused and the error outcome is carried by the category
            // infos; both response flags are false, which marks this as the last reply.
            var response = ResponseBuilderService.BuildDocumentOpenedSuccessResponse(
                new DocumentOpenedResponseParams
                {
                    Host = requestFrom,
                    DocumentName = documentName,
                    DocumentPath = documentPath,
                    DocumentId = _pendingDocumentId,
                    AllFontsInfo = allFontsInfo,
                    MissingAccessInfo = _pendingMissingAccessInfo,
                    TechnicalIssuesInfo = _pendingTechnicalIssuesInfo,
                    AutoActivatedInfo = _pendingAutoActivatedInfo,
                    DeReleaseInfo = _pendingDeReleaseInfo,
                    PsConflictsInfo = _pendingPsConflictsInfo,
                    UnAvailableInfo = _pendingUnAvailableInfo,
                    IncorrectProjectFontsInfo = GetIncorrectProjectFontsInfoForResponse(),
                    FontVersionConflicts = GetFontVersionConflictsForResponse(),
                    ProjectInfo = BuildProjectInfoResponse(),
                    IsInitialResponse = false,
                    IsIntermediateResponse = false,
                    Message = "Document processing completed with some errors"
                });

            SendResponse("DOCUMENT_OPENED_RESPONSE", requestFrom, correlationId, response);

            // Null is passed because this path has no list of newly activated fonts to report.
            TryEmitMissingFontOutcomeAuditEvent(
                requestFrom,
                correlationId,
                CollectActivatedMd5sForOutcomeAudit(null));

            // Cleanup must come after the send and the audit because both read the pending fields
            // it clears.
            CleanupPendingState();
            Become(Idle);
        }

        /// <summary>
        /// Resets all per-document pending state.
        /// </summary>
        private void CleanupPendingState()
        {
            _fontActivationStates = null;
            _pendingFontsMissingMsg = null;
            _pendingFontsByPsName = null;
            _pendingDocumentName = null;
            _pendingDocumentPath = null;
            _pendingDocumentMetaData = null;
            _pendingPluginMetaData = null;
            _pendingAllFontsInfo = null;
            _pendingAllFontsForPlugin = null;
            _pendingMissingAccessInfo = null;
            _fontWithOnlyPsName = null;
            _pendingTechnicalIssuesInfo = null;
            _pendingAutoActivatedInfo = null;
            _pendingDeReleaseInfo = null;
            _pendingUnAvailableInfo = null;
            _pendingPsConflictsInfo = null;
            _psNameConflictPsNames = null;
            _allVariationsForConflicts = null;
            _localActivationFailedFonts = null;
            _allMetadataVariations = null;
            _pendingProjectInfo = null;
            _pendingProjectDetails = null;
            _pendingDocumentId = null;
            _pendingProjectFontList = null;
            _pendingIncorrectProjectFontsInfo = null;
            _pendingFontVersionConflicts = null;
            // Dropping the reference does not cancel a running fetch task; it only stops this
            // actor from observing it.
            _projectFontListFetchTask = null;
            _hasLinkedProject = false;
            _projectAccessDenied = false;
            _projectVariationsByPsName = null;
            _projectMetadataByMd5 = null;
            _projectResolvedPsNames = null;
            _projectConflictPsNames = null;
            _projectResolvedMd5s = null;
            _viewOnlyConflictPsNames = null;
            _projectConflictFamilyIds = null;
            _assetVariationLookup = null;
            _projectManagementEnabled = false;
            _detectedMissingFontMd5s = null;
            _alreadyActivatedMissingMd5s = null;
            _missingFontDetectedAuditEmitted = false;
            _missingFontOutcomeAuditEmitted = false;
            _pluginFamilyNamesByPsName = null;
            // The activation type goes back to Manual rather than null, so the next document
            // starts from that default.
            _pendingActivationType = ActivationType.Manual;
            _earlyInitialResponseSent = false;
        }

        #region Busy / activation update handling

        /// <summary>
        /// Busy-state handler; it may run several times per batch and finishes the batch only once
        /// every tracked MD5 has a terminal state.
        /// </summary>
        private async Task HandleFontActivationUpdateAsync(Quanero.Sync.Contracts.ActorMessages.FontStatusChanged fontsChanged)
        {
            try
            {
                // An event that arrives when nothing is tracked, for example after cleanup, is
                // logged and ignored.
                if (_fontActivationStates == null || _fontActivationStates.Count == 0)
                {
                    Logger.Warning("Received FontsChanged but not tracking any fonts, CorrelationId: {CorrelationId}",
                        _pendingFontsMissingMsg?.CorrelationId ?? "N/A");
                    return;
                }

                // Modified and Deleted records are merged; a record changes state only through its
                // own State value, not through which list it came from.
                var allActivatedFonts = fontsChanged.Modified
                    .Concat(fontsChanged.Deleted)
                    .ToList();

                Logger.Info("FontsChanged Event: ReceivedFonts={0}, TrackingFonts={1}, CorrelationId: {CorrelationId}",
                    allActivatedFonts.Count, _fontActivationStates.Count,
                    _pendingFontsMissingMsg?.CorrelationId ?? "N/A");

                UpdateFontActivationStates(allActivatedFonts);

                // Waits for more events while any font is still Initial. With three tracked fonts,
                // two Activated and one Initial, this returns; a later event that moves the last
                // one on lets the batch finish.
                if (_fontActivationStates.Values.Any(status => status == FontProcessingState.Initial))
                    return;

                Logger.Info("All font status updates received, CorrelationId: {CorrelationId}", _pendingFontsMissingMsg?.CorrelationId ?? "N/A");
                // Hints are saved before the response is sent, so the stored document data already
                // holds the activated variations when the reply goes out.
                await UpsertActivatedFontVariationsInDocumentFontsDataAsync();
                await SendFinalActivationResponseAsync();

                CleanupStateAndBecomeIdle();
            }
            catch (Exception ex)
            {
                await HandleFontActivationUpdateFailureAsync(ex);
            }
        }

        private async Task HandleFontActivationUpdateFailureAsync(Exception ex)
        {
            Logger.Error(ex, "Error processing font activation update, CorrelationId: {CorrelationId}",
                _pendingFontsMissingMsg?.CorrelationId ?? "N/A");

            // Without the stored request there is no recipient or correlation id, so state is only
            // reset.
            if (_pendingFontsMissingMsg == null)
            {
                CleanupStateAndBecomeIdle();
                return;
            }

            // Fallbacks match the normal path: a new Guid for a missing correlation id and an
            // empty string for a missing document path.
            var correlationId = _pendingFontsMissingMsg.CorrelationId ?? Guid.NewGuid().ToString();
            var senderId = _pendingFontsMissingMsg.SenderId;
            var documentPath = _pendingDocumentPath ?? "";
            _pendingTechnicalIssuesInfo ??= FontInfo.WithError(FontCategoryErrorCode.UnexpectedError);
            _pendingAutoActivatedInfo   ??= FontInfo.WithError(FontCategoryErrorCode.UnexpectedError);
            _pendingUnAvailableInfo     ??= FontInfo.WithError(FontCategoryErrorCode.UnexpectedError);
            // SendFinalResponseWithErrorsAsync already clears state and becomes Idle; the call
            // after it repeats that reset.
            await SendFinalResponseWithErrorsAsync(senderId, correlationId, documentPath);
            CleanupStateAndBecomeIdle();
        }

        /// <summary>
        /// Updates only MD5s already being tracked; records with an empty MD5, unknown MD5s and
        /// states other than Activated or Deactivated are skipped, so those fonts stay Initial.
        /// </summary>
        private void UpdateFontActivationStates(IList<FontActivationRecord> fonts)
        {
            foreach (var font in fonts)
            {
                if (!string.IsNullOrEmpty(font.FontMd5) && _fontActivationStates!.ContainsKey(font.FontMd5))
                {
                    if (font.State == FontActivationState.Activated)
                    {
                        _fontActivationStates[font.FontMd5] = FontProcessingState.Activated;
                        Logger.Debug("Updated MD5 '{0}' (PsName: '{1}') state to: Activated", font.FontMd5, font.FontPsName);
                    }
                    else if (font.State == FontActivationState.Deactivated)
                    {
                        _fontActivationStates[font.FontMd5] = FontProcessingState.Deactivated;
                        Logger.Debug("Updated MD5 '{0}' state to: Deactivated", font.FontMd5);
                    }
                }
            }
        }

        /// <summary>
        /// Persists variation hints of activated fonts into DocumentFontsData.
        /// Only fonts with terminal <see cref="FontProcessingState.Activated"/> state are processed.
        /// Called right before <see cref="SendFinalActivationResponseAsync"/> completes an activation batch.
        /// </summary>
        private async Task UpsertActivatedFontVariationsInDocumentFontsDataAsync()
        {
            // Returns silently if any needed context is gone, for example after cleanup, because
            // there is nothing to link the hints to.
            if (_pendingDocumentMetaData == null
                || _pendingPluginMetaData == null
                || _fontActivationStates == null
                || _pendingFontsByPsName == null)
            {
                return;
            }

            // Keyed by PostScript name with ordinal comparison, so two tracked MD5s that resolve
            // to the same PostScript name leave only the last font found.
            var activatedFonts = new Dictionary<string, InternalFontData>(StringComparer.Ordinal);
            foreach (var kvp in _fontActivationStates)
            {
                if (kvp.Value != FontProcessingState.Activated) continue;

                // Each tracked MD5 triggers a linear scan of the font map, and the MD5s are
                // compared ignoring case.
                var font = _pendingFontsByPsName.Values.FirstOrDefault(
                    f => string.Equals(f.Md5, kvp.Key, StringComparison.OrdinalIgnoreCase));
                if (font != null && !string.IsNullOrEmpty(font.PostScriptName))
                {
                    activatedFonts[font.PostScriptName] = font;
                }
            }

            if (activatedFonts.Count == 0)
                return;

            Logger.Info("[DOCUMENT-OPENED] Upserting variation fields for {0} activated font(s) in DocumentFontsData",
                activatedFonts.Count);

            // Only fonts that ended in Activated reach this point, so Deactivated or still-Initial
            // fonts never get hints.
            var hints = Quanero.PluginManagement.Contracts.Helpers.DocumentFontsDataVariationUpsertHelper
                .BuildVariationHintsFromFonts(activatedFonts.Values);
            await _pluginEventsProcessingHelper.UpsertActivatedVariationHintsAsync(hints);
        }

        /// <summary>
        /// Categorizes fonts by activation status and sends final activation completion response.
        /// Handles both successful activation completion and error scenarios.
        /// </summary>
        private async Task SendFinalActivationResponseAsync()
        {
            // Both fields are needed to address and categorize the reply; if either is missing, no
            // response is sent from here.
            if (_pendingFontsMissingMsg == null || _pendingFontsByPsName == null)
            {
                return;
            }

            await TryResolveIncorrectProjectFontsAsync();

            var correlationId = _pendingFontsMissingMsg.CorrelationId ?? Guid.NewGuid().ToString();
            var senderId = _pendingFontsMissingMsg.SenderId;

            // Auto-activated and technical-issue lists are rebuilt from the final states rather
            // than taken from the pending infos.
            var activatedFontItems = CategorizeFontsByActivationStatus();
            var autoActivatedFonts = activatedFontItems.activated;
            var technicalIssueFonts = activatedFontItems.deactivated;

            // The auto-activated audit event is emitted only when at least one font was activated,
            // and empty MD5s are removed from its list.
            if (autoActivatedFonts.Count > 0)
            {
                var activatedMd5s = autoActivatedFonts
                    .Where(f => !string.IsNullOrEmpty(f.Md5))
                    .Select(f => f.Md5)
                    .ToList();
                EmitPluginAuditEvent(PluginAuditEventHelper.BuildFontAutoActivatedEvent(
                    senderId, activatedMd5s,
                    GetAuditDocumentId(null),
                    _pendingDocumentName ?? "",
                    correlationId,
                    ToAuditActivationType(_pendingActivationType),
                    GetLinkedProjectIdForAudit()));
            }

            // The unavailable list merges three sources in order: PostScript-name-only fonts,
            // local activation failures and any earlier unavailable items. For example, 2 + 1 + 3
            // items gives 6.
            var nonMd5FontItems = new List<FontItem>();
            if (_fontWithOnlyPsName is { Count: > 0 })
            {
                nonMd5FontItems.AddRange(
                    _fontWithOnlyPsName.Select(MessageParsingService.ConvertToFontItem));
            }
            if (_localActivationFailedFonts is { Count: > 0 })
            {
                nonMd5FontItems.AddRange(
                    _localActivationFailedFonts.Select(MessageParsingService.ConvertToFontItem));
            }
            var unAvailableCat = _pendingUnAvailableInfo?.Data;
            if (unAvailableCat is { Count: > 0 })
            {
                nonMd5FontItems.AddRange(_pendingUnAvailableInfo!.Data!);
            }

            // TechnicalIssuesInfo and AutoActivatedInfo always come from the computed lists here,
            // even when they are empty, while the other categories pass the pending values
            // through.
            var response = ResponseBuilderService.BuildDocumentOpenedSuccessResponse(
                new DocumentOpenedResponseParams
                {
                    Host = senderId,
                    DocumentName = _pendingDocumentName ?? "",
                    DocumentPath = _pendingDocumentPath ?? "",
                    DocumentId = _pendingDocumentId,
                    AllFontsInfo = _pendingAllFontsInfo ?? FontInfo.Empty(),
                    TechnicalIssuesInfo = new FontInfo(technicalIssueFonts),
                    MissingAccessInfo = _pendingMissingAccessInfo,
                    IncorrectProjectFontsInfo = GetIncorrectProjectFontsInfoForResponse(),
                    FontVersionConflicts = GetFontVersionConflictsForResponse(),
                    AutoActivatedInfo = new FontInfo(autoActivatedFonts),
                    DeReleaseInfo = _pendingDeReleaseInfo,
                    PsConflictsInfo = _pendingPsConflictsInfo,
                    UnAvailableInfo = new FontInfo(nonMd5FontItems),
                    ProjectInfo = BuildProjectInfoResponse(),
                    Message = "Font activation complete"
                });

            SendResponse("DOCUMENT_OPENED_RESPONSE", senderId, correlationId, response);
            Logger.Info("Final response sent successfully to {0}, response: {1}, CorrelationId: {CorrelationId}",
                senderId, response, correlationId);

            // Receives the activated list so the outcome audit can report what this batch actually
            // activated.
            TryEmitMissingFontOutcomeAuditEvent(
                senderId,
                correlationId,
                CollectActivatedMd5sForOutcomeAudit(autoActivatedFonts));
        }

        /// <summary>
        /// Separates fonts by their activation status based on FSM state.
        /// - Activated: Font was successfully activated
        /// - Deactivated: Font activation failed or was deactivated
        /// </summary>
        private (List<FontItem> activated, List<FontItem> deactivated) CategorizeFontsByActivationStatus()
        {
            var activated = new List<FontItem>();
            var deactivated = new List<FontItem>();

            // Matches MD5s by exact string equality. Tracked MD5s with no matching font are
            // dropped, and fonts still Initial go into neither list.
            foreach (var kvp in _fontActivationStates!)
            {
                var font = _pendingFontsByPsName?.Values.FirstOrDefault(f => f.Md5 == kvp.Key);
                if (font == null) continue;

                var fontItem = MessageParsingService.ConvertToFontItem(font);

                if (kvp.Value == FontProcessingState.Activated)
                {
                    activated.Add(fontItem);
                }
                else if (kvp.Value == FontProcessingState.Deactivated)
                {
                    deactivated.Add(fontItem);
                }
            }

            return (activated, deactivated);
        }

        /// <summary>
        /// Shared final step for the normal and failure paths of an activation batch.
        /// </summary>
        private void CleanupStateAndBecomeIdle()
        {
            CleanupPendingState();

            Logger.Info("Switching back to Idle state");
            Become(Idle);
        }

        #endregion
        /// <summary>
        /// Maps font-type labels to a short form: empty or null becomes an empty string, listed
        /// TrueType names become OT-TTF, and listed CFF and PostScript names become OT-CFF. Any
        /// other value starting with OpenType has each occurrence replaced by "OT-", ignoring case,
        /// so "OpenTypeVariable" becomes "OT-Variable"; all other values are returned unchanged.
        /// Check order matters: "OpenTypeTT" and plain "OpenType" are caught by the lists before
        /// the prefix rule.
        /// </summary>
        private static string NormalizeFontType(string? fontType)
        {
            if (string.IsNullOrEmpty(fontType))
                return string.Empty;

            // TrueType → OT-TTF
            if (fontType.Equals("TrueType", StringComparison.OrdinalIgnoreCase) ||
                fontType.Equals("TTF", StringComparison.OrdinalIgnoreCase) ||
                fontType.Equals("TT", StringComparison.OrdinalIgnoreCase) ||
                fontType.Equals("OpenTypeTT", StringComparison.OrdinalIgnoreCase) ||
                fontType.Equals("(TTF) OpenType", StringComparison.OrdinalIgnoreCase) ||
                fontType.Equals("(TTF) TrueType", StringComparison.OrdinalIgnoreCase) ||
                fontType.Equals("OpenType TrueType", StringComparison.OrdinalIgnoreCase))
            {
                return "OT-TTF";
            }

            // CFF → OT-CFF
            if (fontType.Equals("CFF", StringComparison.OrdinalIgnoreCase) ||
                fontType.Equals("OpenTypeCID", StringComparison.OrdinalIgnoreCase) ||
                fontType.Equals("OpenType", StringComparison.OrdinalIgnoreCase) ||
                fontType.Equals("(CFF) OpenType", StringComparison.OrdinalIgnoreCase) ||
                fontType.Equals("OpenType PostScript", StringComparison.OrdinalIgnoreCase) ||
                fontType.Equals("OpenTypeCFFCID", StringComparison.OrdinalIgnoreCase) ||
                fontType.Equals("PostScript", StringComparison.OrdinalIgnoreCase))
            {
                return "OT-CFF";
            }

            // OpenType-префикс → OT-
            if (fontType.StartsWith("OpenType", StringComparison.OrdinalIgnoreCase))
            {
                return fontType.Replace("OpenType", "OT-", StringComparison.OrdinalIgnoreCase);
            }

            return fontType;
        }
    }
}
