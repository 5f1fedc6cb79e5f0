/*
 * Holds outcome enums and two steps of the document-opened flow for this partial actor, which
 * share the _pending* fields. The failure path fills every category still null with an
 * internal-processing error. It then either sends one error response and clears the pending state,
 * or sends a final response that carries the per-category errors. The main path counts the fonts
 * needing activation and stores the document and font data in the pending fields. It may resolve
 * project fonts, sends the response if needed, and then saves the eligible fonts, keyed by
 * PostScript name, to the database.
 */
using Akka.Actor;
using Akka.Dispatch;
using Quanero.PluginManagement.Contracts.Models;
using Quanero.PluginManagement.Contracts.Enums;
using Quanero.PluginManagement.Contracts.Constants;
using Quanero.GraphQLClient;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.PluginManagement.Services;
using Quanero.FontStorage.Contracts.Interfaces;
using Quanero.PluginManagement.Helpers;
using Quanero.AuthManager.Contracts.Interfaces;
using Quanero.AuthManager.Contracts.Models;

namespace Quanero.PluginManagement.Actors;

public partial class DocumentOpenedEventActor : PluginEventActorBase, IWithUnboundedStash
{
    private enum TypeMatchOutcome
    {
        Kept,
        NoXmp,
        ExactMatch,
        ActivatedSiblingMatch,
        TypeConflict,
        TypeMismatch,
        TypeMatchedRouteToDeRelease
    }

    private enum FallbackAccessOutcome
    {
        Restricted,
        InventoryBoosted,
        KeptMetadata
    }

    private enum Md5PopulationResult
    {
        Skipped,
        Populated,
        PopulatedMultiple,
        NoActivatedState,
        NoRecords
    }

    private async Task CleanupAndProcessDocumentsAsync(
        string requestFrom, string correlationId, string documentPath,
        Exception? ex = null)
    {
        // The exception is optional, so a null ex still logs the message with the document path
        // and correlation id.
        Logger.Error(ex, "Error processing PluginMissingFontEvent event for document: {0}, CorrelationId: {CorrelationId}",
            documentPath, correlationId);

        // Set error flags for any missing categories
        if (_pendingAllFontsInfo == null) _pendingAllFontsInfo = FontInfo.WithError(FontCategoryErrorCode.InternalProcessingError);
        // Each fill only touches a null field, so a category that was already computed, with or
        // without an error, keeps its own value.
        if (_pendingTechnicalIssuesInfo == null) _pendingTechnicalIssuesInfo = FontInfo.WithError(FontCategoryErrorCode.InternalProcessingError);
        if (_pendingAutoActivatedInfo == null) _pendingAutoActivatedInfo = FontInfo.WithError(FontCategoryErrorCode.InternalProcessingError);
        if (_pendingDeReleaseInfo == null) _pendingDeReleaseInfo = FontInfo.WithError(FontCategoryErrorCode.InternalProcessingError);
        if (_pendingUnAvailableInfo == null) _pendingUnAvailableInfo = FontInfo.WithError(FontCategoryErrorCode.InternalProcessingError);
        if (_pendingPsConflictsInfo == null) _pendingPsConflictsInfo = PsConflictInfo.WithError(FontCategoryErrorCode.InternalProcessingError);
        if (_pendingMissingAccessInfo == null) _pendingMissingAccessInfo = MissingAccessInfo.WithError(FontCategoryErrorCode.InternalProcessingError);
        
        // Check if all categories have errors
        var allHaveErrors = _pendingAllFontsInfo?.Error != null 
                         && _pendingTechnicalIssuesInfo?.Error != null
                         && _pendingAutoActivatedInfo?.Error != null
                         && _pendingDeReleaseInfo?.Error != null
                         && _pendingUnAvailableInfo?.Error != null
                         && _pendingPsConflictsInfo?.Error != null
                         && _pendingMissingAccessInfo?.Error != null;

        // After the fills every field is non-null, so this depends only on each category's Error.
        // If even one category was computed without an error, the flow goes to
        // SendFinalResponseWithErrorsAsync instead of the single error response.
        if (allHaveErrors)
        {
            // Send main error response and cleanup immediately
            var errorResponse = new ErrorResponse("All font categories failed to process", "UNEXPECTED_ERROR")
            {
                Host = requestFrom
            };
            // The error response is sent under the same DOCUMENT_OPENED_RESPONSE event type and
            // correlation id as a normal reply, with Host set to the requester.
            SendResponse("DOCUMENT_OPENED_RESPONSE", requestFrom,
                correlationId, errorResponse);
            Logger.Error("Sent main error response - all categories failed, CorrelationId: {CorrelationId}", correlationId);
            // Pending state is cleared only on this branch, after the error response has been
            // sent.
            CleanupPendingState();
        }
        else
        {
            // At least one category succeeded
            await SendFinalResponseWithErrorsAsync(requestFrom, correlationId, documentPath);
        }
    }

    private async Task ProcessDocumentOpenedByMetaDataCommandAsync(Dictionary<string, InternalFontData> fontsEligibleForActivation,
        DocumentMetaData documentMetaData, PluginMetaData pluginMetaData, Dictionary<string, InternalFontData> allFontsForPlugin, 
        string documentPath, bool sendAsInitialResponse,
        string requestFrom, string correlationId)
    {
        // Null pending infos count as zero. For example, 10 eligible fonts, a DeRelease count of
        // 2, and PsConflict groups holding 3 and 1 fonts give 16.
        var totalFontsNeedingActivation = fontsEligibleForActivation.Count
                                          + (_pendingDeReleaseInfo?.Count ?? 0)
                                          + (_pendingPsConflictsInfo?.Data.Sum(g => g.Fonts?.Count ?? 0) ?? 0);
        Logger.Info("Document Open: docId={0}, appId={1}, appName={2}, appVersion={3}, totalFonts={4}, fontsNeedingActivation={5}",
            documentMetaData.DocId, pluginMetaData.AppId, pluginMetaData.AppName,
            pluginMetaData.AppVersion, allFontsForPlugin.Count, totalFontsNeedingActivation);

        // Exclude fonts whose PostScriptName could not be composed
        var fontsForDb = fontsEligibleForActivation.Values
            .Where(f => !string.IsNullOrEmpty(f.PostScriptName));
        // The remaining fonts must have distinct PostScript names, because ToDictionary throws
        // ArgumentException on a duplicate key.
        var allFontsAvailableForSelectionByPsName = fontsForDb.ToDictionary(f => f.PostScriptName!, f => f);
        
        LogDocumentOpenedDebugDetails(fontsEligibleForActivation.Values,
            allFontsForPlugin.Values, allFontsAvailableForSelectionByPsName.Values);

        // The PsConflict figure here is the info's Count, whereas the activation total above sums
        // the fonts inside each conflict group.
        Logger.Info("DB save: {0} fonts (excluded {1} DeRelease + {2} PsConflict fonts)",
            allFontsAvailableForSelectionByPsName.Count,
            _pendingDeReleaseInfo?.Count ?? 0,
            _pendingPsConflictsInfo?.Count ?? 0);

        // The whole plugin font set is converted, not just the eligible fonts, so totalFonts
        // counts every font for the plugin.
        var fontListDocumentOpened = MessageParsingService.ConvertToFontItems(allFontsForPlugin, Logger);
        var totalFonts = fontListDocumentOpened.Count;
        var pendingDocumentName = Path.GetFileName(documentPath);

        // Store document info in instance fields for use in background task
        _pendingDocumentName = pendingDocumentName;
        _pendingDocumentPath = documentPath;
        _pendingDocumentMetaData = documentMetaData;
        _pendingPluginMetaData = pluginMetaData;
        
        // Store basic font info now
        _pendingAllFontsInfo = new FontInfo(fontListDocumentOpened);
        
        _pendingAllFontsForPlugin = allFontsForPlugin;  // Store full list for AllFonts category

        // The resolution step is awaited before SendDocumentOpenedResponseIfNeeded, so it finishes
        // before the response call, and it is skipped entirely for an initial response.
        if (!sendAsInitialResponse)
        {
            await TryResolveIncorrectProjectFontsAsync();
        }

        SendDocumentOpenedResponseIfNeeded(requestFrom, correlationId, pendingDocumentName,
            documentPath, _pendingAllFontsInfo, totalFonts, sendAsInitialResponse);

        // The database save gets both the full plugin set and the eligible subset keyed by
        // PostScript name. It runs after the response call.
        await _pluginEventsProcessingHelper.ProcessDocumentToSaveFontsDataInDb(
            documentMetaData, pluginMetaData, allFontsForPlugin, allFontsAvailableForSelectionByPsName);
    }
}
