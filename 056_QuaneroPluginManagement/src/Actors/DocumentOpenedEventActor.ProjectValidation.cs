/*
 * Handles the checks and project lookups for a document-opened event in this actor. A request is
 * first validated and matched to a font processor, answering the plugin directly when the path is
 * missing, the plugin type is unknown, or an InDesignPlugin-type document reports no fonts. The
 * early response records the document's fonts in `_pending*` fields. The project lookup resolves
 * the document id, the project link, the project details and a project font list that is fetched
 * in the background. Later steps read these shared fields to build the project info, the
 * incorrect-font results and the version conflicts, and most failures become logged flags or error
 * markers instead of exceptions.
 */
using Akka.Actor;
using Akka.Dispatch;
using Akka.Event;
using Quanero.Database.Contracts.Enums;
using Quanero.GraphQLClient.Contracts.Models;
using Quanero.GraphQlClient.Interfaces;
using Quanero.IWorkIntegration.Services.Interfaces;
using Quanero.PluginManagement.Contracts.Enums;
using Quanero.PluginManagement.Contracts.Interfaces;
using Quanero.PluginManagement.Contracts.Models;
using Quanero.PluginManagement.Helpers;
using Quanero.PluginManagement.Interfaces;
using Quanero.PluginManagement.Services;
using Quanero.PluginManagement.PluginProcessors;
using System.IO;
using System.Text.Json;

using JsonException = System.Text.Json.JsonException;

namespace Quanero.PluginManagement.Actors;

public partial class DocumentOpenedEventActor :
        PluginEventActorBase
{
    /// <summary>
    /// Validates document path, resolves plugin type, fetches metadata, and returns the processor.
    /// Returns null if validation fails and an error response has been sent.
    /// </summary>
    private async Task<(PluginMetaData pluginMetaData, DocumentMetaData documentMetaData, IPluginFontProcessor processor)?> ValidateAndGetProcessor(
        PluginDocEventMessage pluginMessage, PluginType pluginType, string requestFrom, string correlationId, string documentPath)
    {
        // A null or empty path gets an `UNSAVED_DOCUMENT` error response. The method then returns
        // null, so a null result always means the plugin has already been answered.
        if (string.IsNullOrEmpty(documentPath))
        {
            Logger.Warning("No document path found in font missing event from {0}, CorrelationId: {CorrelationId}", requestFrom, correlationId);
            var errorResponse = new ErrorResponse("No document path found in font missing event", "UNSAVED_DOCUMENT")
            {
                Host = requestFrom
            };
            SendResponse("DOCUMENT_OPENED_RESPONSE", requestFrom, correlationId, errorResponse);
            return null;
        }

        // Special case: InDesign/InCopy documents with no fonts
        if (pluginType == PluginType.InDesignPlugin && pluginMessage.TotalFonts.Count == 0)
        {
            // This branch sends a complete, non-initial response in which every font category is
            // explicitly empty, then returns null so the caller does no font processing for this
            // document.
            Logger.Info("⚠️  TotalFonts array is empty for InDesign/InCopy - document has no fonts, sending empty response, CorrelationId: {CorrelationId}", correlationId);

            // This project info is built from whatever project fields are already stored, and it
            // is null when project management is disabled.
            var emptyProjectInfo = BuildProjectInfoResponse();

            var emptyDataResponse = ResponseBuilderService.BuildDocumentOpenedSuccessResponse(new DocumentOpenedResponseParams
            {
                Host = requestFrom,
                DocumentName = Path.GetFileName(documentPath),
                DocumentPath = documentPath,
                DocumentId = _pendingDocumentId,
                AllFontsInfo = FontInfo.Empty(),
                TechnicalIssuesInfo = FontInfo.Empty(),
                MissingAccessInfo = MissingAccessInfo.Empty(),
                IncorrectProjectFontsInfo = FontInfo.Empty(),
                AutoActivatedInfo = FontInfo.Empty(),
                DeReleaseInfo = FontInfo.Empty(),
                PsConflictsInfo = PsConflictInfo.Empty(),
                UnAvailableInfo = FontInfo.Empty(),
                ProjectInfo = emptyProjectInfo,
                Message = "Document has no fonts"
            });

            SendResponse("DOCUMENT_OPENED_RESPONSE", requestFrom, correlationId, emptyDataResponse);
            Logger.Info("Sent DOCUMENT_OPENED_RESPONSE to {0} with 0 fonts (empty document), CorrelationId: {CorrelationId}", requestFrom, correlationId);
            // Null is returned here even though a success response went out; it signals "stop",
            // not "failed".
            return null;
        }

        // Both metadata calls run before the processor lookup, so an unsupported plugin type still
        // pays for the async document metadata fetch.
        var pluginMetaData = _documentMetaDataHelper.GetPluginMetaData(pluginMessage);
        var documentMetaData = await _documentMetaDataHelper.GetDocumentMetaDataAsync(pluginMessage);

        IPluginFontProcessor processor;
        try
        {
            // The catch below handles only `NotSupportedException`. Any other exception from the
            // factory propagates to the caller, and no response is sent for it.
            processor = _pluginProcessorFactory.GetProcessor(pluginType);
        }
        catch (NotSupportedException ex)
        {
            Logger.Warning("{Message}, CorrelationId: {CorrelationId}", ex.Message, correlationId);

            // This error uses an empty error code, unlike the missing-path error above.
            var errorResponse = new ErrorResponse("Unknown plugin type for sender", "")
            {
                Host = requestFrom
            };
            SendResponse("DOCUMENT_OPENED_RESPONSE", requestFrom, correlationId, errorResponse);
            return null;
        }

        return (pluginMetaData, documentMetaData, processor);
    }

    /// <summary>
    /// Converts resolved font dictionary to FontInfo, sends the initial early response to the plugin,
    /// and sets up pending state for the background enrichment pipeline.
    /// </summary>
    private void SendEarlyInitialDocumentOpenedResponse(
        Dictionary<string, InternalFontData> allFontsForPlugin,
        DocumentMetaData documentMetaData,
        PluginMetaData pluginMetaData,
        string documentPath,
        string requestFrom,
        string correlationId)
    {
        var allFontsItems = MessageParsingService.ConvertToFontItems(allFontsForPlugin, Logger);

        var documentName = Path.GetFileName(documentPath);

        // The `_pending*` fields carry this document's state into the later enrichment steps.
        // `TryResolveIncorrectProjectFontsAsync` and the two MD5 lookups read
        // `_pendingAllFontsInfo` and `_pendingAllFontsForPlugin`, and they find nothing to work
        // with until these assignments have run.
        _pendingDocumentName = documentName;
        _pendingDocumentPath = documentPath;
        _pendingDocumentMetaData = documentMetaData;
        _pendingPluginMetaData = pluginMetaData;
        _pendingAllFontsInfo = new FontInfo(allFontsItems);
        _pendingAllFontsForPlugin = allFontsForPlugin;

        // The flag is set before the send, so it already reads true while the response is being
        // sent.
        _earlyInitialResponseSent = true;

        // The initial response carries only the all-fonts category, with no project info and
        // `IsInitialResponse` set.
        var initialResponse = ResponseBuilderService.BuildDocumentOpenedSuccessResponse(new DocumentOpenedResponseParams
        {
            Host = requestFrom,
            DocumentName = documentName,
            DocumentPath = documentPath,
            DocumentId = _pendingDocumentId,
            AllFontsInfo = _pendingAllFontsInfo,
            ProjectInfo = null,
            Message = "Font data extracted",
            IsInitialResponse = true
        });

        SendResponse("DOCUMENT_OPENED_RESPONSE", requestFrom, correlationId, initialResponse);
        Logger.Info("Sent early DOCUMENT_OPENED_RESPONSE to {0}: {1} fonts, document: {2}",
            requestFrom, allFontsItems.Count, documentName);
    }

    /// <summary>
    /// Maps database ActivationType to a string for audit logging.
    /// </summary>
    private static string ToAuditActivationType(ActivationType activationType)
    {
        // Only `Permanent` maps to "permanent"; any other enum value is logged as "temporary".
        return activationType switch
        {
            ActivationType.Permanent => "permanent",
            _ => "temporary"
        };
    }

    /// <summary>
    /// The audit id is chosen in a fixed order: the resolved document id, then the stored document
    /// path, then the argument, then an empty string. For example, with no resolved id and a stored
    /// path of "/a/b.indd", the result is "/a/b.indd" even if a fallback is passed.
    /// </summary>
    private string GetAuditDocumentId(string? documentPathFallback = null)
    {
        if (!string.IsNullOrEmpty(_pendingDocumentId))
        {
            return _pendingDocumentId;
        }
        if (!string.IsNullOrEmpty(_pendingDocumentPath))
        {
            return _pendingDocumentPath;
        }
        return documentPathFallback ?? "";
    }

    private string? GetLinkedProjectIdForAudit()
    {
        // `_hasLinkedProject` becomes true only after a non-empty project id was seen, so a
        // project id is reported only in that case.
        if (!_hasLinkedProject)
        {
            return null;
        }
        var projectId = _pendingProjectInfo?.Project?.Id;
        // An empty id is normalized to null.
        return string.IsNullOrEmpty(projectId) ? null : projectId;
    }

    private Task<List<UserAssetNode>?> StartUserAssetsFetchIfNeeded()
    {
        // Without activate permission, the method returns an already-completed task holding an
        // empty list rather than null, so callers can await and iterate it without a null check.
        // It reads the permission ids that `TryFetchProjectInfoAsync` stores.
        if (!PermissionAccessMapper.HasActivatePermission(_currentUserPermissionIds))
        {
            Logger.Info("[AssetAccess] Skipping GetUserAssets — no activate permissions (73/74/75)");
            return Task.FromResult<List<UserAssetNode>?>(new List<UserAssetNode>());
        }

        // With only the full-inventory permission, the narrower font-project asset query is used;
        // every other permitted case fetches all user assets.
        if (PermissionAccessMapper.HasOnlyFullInventoryPermission(_currentUserPermissionIds))
        {
            Logger.Info("[AssetAccess] Fetching FontProjects only — permission 75 without 73/74");
            return _userAssetAccessService.GetUserFontProjectAssetIdsAsync(CancellationToken.None);
        }

        // `CancellationToken.None` means this fetch cannot be cancelled from here.
        return _userAssetAccessService.GetUserAssetIdsAsync(CancellationToken.None);
    }

    private async Task TryFetchProjectInfoAsync(string documentPath, PluginType pluginType)
    {
        try
        {
            // Profile, permissions and the enabled flag are stored before any early return.
            // `BuildProjectInfoResponse` and the permission checks therefore see them even when no
            // document id can be resolved.
            var pmStatus = await _projectManagementContextProvider.GetProjectManagementStatusAsync();
            _currentUserProfileId = pmStatus.ProfileId;
            _currentUserPermissionIds = pmStatus.PermissionIds;
            _projectManagementEnabled = pmStatus.IsEnabled;

            Logger.Info("Current user profile id: {CurrentUserProfileId}", _currentUserProfileId);
            Logger.Info("Project management status: {ProjectManagementStatus}", pmStatus.IsEnabled);
            Logger.Info("Permission IDs: {PermissionIds}", string.Join(", ", _currentUserPermissionIds ?? []));

            var (documentId, documentProjectId) = await TryResolveDocumentIdentityAsync(documentPath, pluginType);
            if (string.IsNullOrEmpty(documentId))
            {
                // Without a document id, no project lookup happens and `_pendingDocumentId` keeps
                // its previous value.
                return;
            }
            _pendingDocumentId = documentId;

            Logger.Info("Document ID fetched: {0} - querying project info", documentId);

            // The document id is kept even when project management is off, but
            // `BuildProjectInfoResponse` returns null in that case anyway.
            if (!pmStatus.IsEnabled)
            {
                Logger.Debug("Skipping project info fetch - project management not enabled for user");
                return;
            }

            Logger.Info("Project management enabled - fetching document ID for: {0} (pluginType={1})", documentPath, pluginType);

            var projectInfo = await TryResolveProjectLinkFromGraphQlAsync(documentId);

            Logger.Info("Project link result for documentId={0}: projectInfo={1}", documentId, FormatProjectInfoForLog(projectInfo));

            // A null here means either no link exists or the GraphQL query was refused with a 403,
            // in which case `_projectAccessDenied` is already set.
            if (projectInfo == null)
            {
                Logger.Info("No project linked to document ID: {0}", documentId);
                return;
            }

            await TryStoreProjectInfoAndDetailsAsync(projectInfo);
        }
        catch (Exception ex)
        {
            // Any failure stops the lookup at that point and keeps the fields stored so far. The
            // event continues without project data, and this catch does not set
            // `_projectAccessDenied`.
            Logger.Warning(ex, "Failed to fetch project info for document: {0} - continuing without project data", documentPath);
        }
    }

    private async Task<(string? documentId, string? documentProjectId)> TryResolveDocumentIdentityAsync(
        string documentPath,
        PluginType pluginType)
    {
        // The WorkIntegration type takes its id from a locally extracted identifier plus a cached
        // slug and never calls the helper service. A missing identifier yields (null, null) even
        // if a slug is cached.
        if (pluginType == PluginType.WorkIntegration)
        {
            var canonicalKey = await _identifierExtractor.ExtractIdentifierAsync(documentPath);
            if (string.IsNullOrEmpty(canonicalKey))
            {
                Logger.Info("[iWork] Could not extract DocumentIdentifier for: {0}", documentPath);
                return (null, null);
            }

            var slug = _iWorkMetadataCache.GetDocumentProjectId(documentPath);
            Logger.Info("[iWork] Using Apple DocumentIdentifier as documentId: {0}, slug documentProjectId={1}", canonicalKey, slug ?? "(none)");
            return (canonicalKey, slug);
        }

        // Every other plugin type asks the helper service, and the response counts only when
        // `Success` is true and the id is non-empty.
        var documentIdResponse = await _helperServiceClient.RequestFetchDocumentIdAsync(documentPath);
        if (!documentIdResponse.Success || string.IsNullOrEmpty(documentIdResponse.DocumentId))
        {
            Logger.Info("FetchDocumentId returned no document ID for: {0} (Success={1})", documentPath, documentIdResponse.Success);
            return (null, null);
        }

        return (documentIdResponse.DocumentId, documentIdResponse.DocumentProjectId);
    }

    private async Task<ProjectDocumentLinkResponse?> TryResolveProjectLinkFromGraphQlAsync(string documentId)
    {
        try
        {
            return await _gqlClient.GetProjectByDocumentIdAsync(documentId);
        }
        catch (Exception ex) when (ex.Message.Contains("403") || ex.Message.Contains("Forbidden"))
        {
            _projectAccessDenied = true;
            Logger.Warning(ex, "403 Forbidden when querying project for documentId={0} - marking as access denied", documentId);
            return null;
        }
    }

    private async Task TryStoreProjectInfoAndDetailsAsync(ProjectDocumentLinkResponse projectInfo)
    {
        // The link is stored even when it has no project id. `BuildProjectInfoResponse` then still
        // returns a project-shaped response, but `_hasLinkedProject` stays false and no details
        // are fetched.
        _pendingProjectInfo = projectInfo;
        Logger.Info(
            "Project info retrieved: ProjectId={0}, ProjectName={1}",
            projectInfo.Project?.Id ?? "(null)",
            projectInfo.Project?.Name ?? "(null)");

        var projectId = projectInfo.Project?.Id;
        if (string.IsNullOrEmpty(projectId))
        {
            return;
        }

        _hasLinkedProject = true;
        await TryFetchAndStoreProjectDetailsAsync(projectId);
    }

    private async Task TryFetchAndStoreProjectDetailsAsync(string projectId)
    {
        try
        {
            var details = await _gqlClient.GetFontProjectDetailsAsync(projectId);
            if (details == null)
            {
                Logger.Info("No project details returned for ProjectId: {0}", projectId);
                return;
            }

            _pendingProjectDetails = details;
            // A non-empty name from the details replaces the name from the link, so the response
            // shows the details name.
            if (_pendingProjectInfo?.Project != null && !string.IsNullOrEmpty(details.Name))
            {
                _pendingProjectInfo.Project.Name = details.Name;
            }

            // The font list fetch is started without awaiting, so it runs while the caller
            // continues. `TryResolveIncorrectProjectFontsAsync` awaits this stored task later, and
            // the task records its own failures, so awaiting it does not throw for fetch errors.
            _projectFontListFetchTask = TryFetchProjectFontListAsync(projectId);

            Logger.Info("Project details fetched: AccessIds count={0}, HasSettings={1}",
                details.AccessIds?.Length ?? 0,
                details.Settings != null);
        }
        catch (Exception ex)
        {
            // Any exception from the details query, not just a 403, marks the project as access
            // denied.
            _projectAccessDenied = true;
            Logger.Warning(ex, "Failed to fetch project details for ProjectId={0} - marking as access denied", projectId);
        }
    }

    private ProjectInfoResponse? BuildProjectInfoResponse()
    {
        // When project management is disabled, treat the document as having no linked project.
        if (!_projectManagementEnabled)
        {
            return null;
        }

        // Creator matching ignores case and is false if either profile id is missing.
        var isProjectCreatedByUser = !string.IsNullOrEmpty(_currentUserProfileId)
            && !string.IsNullOrEmpty(_pendingProjectDetails?.CreatedByProfileId)
            && string.Equals(_currentUserProfileId, _pendingProjectDetails.CreatedByProfileId,
                StringComparison.OrdinalIgnoreCase);

        if (_pendingProjectInfo != null)
        {
            // `ProjectAccessDenied` is also true when details exist but list no access ids. For
            // example, details with `AccessIds` of length 0 report denied even though both GraphQL
            // calls succeeded.
            return new ProjectInfoResponse
            {
                ProjectId = _pendingProjectInfo.Project?.Id ?? string.Empty,
                ProjectName = _pendingProjectDetails?.Name ?? _pendingProjectInfo.Project?.Name ?? string.Empty,
                DocumentId = _pendingProjectInfo.DocumentId,
                DocumentName = _pendingProjectInfo.DocumentName,
                AccessIds = _pendingProjectDetails?.AccessIds,
                ProjectStatus = _pendingProjectDetails?.Settings?.Status,
                Settings = _pendingProjectDetails?.Settings != null ? new ProjectSettingsInfoResponse
                {
                    AllowFontAdditionsByCollaborators = _pendingProjectDetails.Settings.AllowFontAdditionsByCollaborators,
                    AllowFontDownloadsByCollaborators = _pendingProjectDetails.Settings.AllowFontDownloadsByCollaborators,
                    AllowFontImportsByCollaborators = _pendingProjectDetails.Settings.AllowFontImportsByCollaborators,
                    EnableProjectLevelImportedFonts = _pendingProjectDetails.Settings.EnableProjectLevelImportedFonts,
                    AutoActivateFontsForMembers = _pendingProjectDetails.Settings.AutoActivateFontsForMembers,
                    ExpiryDate = _pendingProjectDetails.Settings.ExpiryDate,
                    PublishedAt = _pendingProjectDetails.Settings.PublishedAt,
                    ArchivedAt = _pendingProjectDetails.Settings.ArchivedAt
                } : null,
                CreatedByUser = isProjectCreatedByUser,
                PermissionIds = _currentUserPermissionIds,
                ProfileId = _currentUserProfileId,
                ProjectAccessDenied = _projectAccessDenied ||
                    (_pendingProjectDetails != null && (_pendingProjectDetails.AccessIds == null || _pendingProjectDetails.AccessIds.Length == 0))
            };
        }

        if (!string.IsNullOrEmpty(_pendingDocumentId))
        {
            // With a document id but no project link, the response carries empty project id and
            // name, so the client can still see the document identity.
            return new ProjectInfoResponse
            {
                ProjectId = string.Empty,
                ProjectName = string.Empty,
                DocumentId = _pendingDocumentId,
                DocumentName = _pendingDocumentName,
                PermissionIds = _currentUserPermissionIds,
                ProfileId = _currentUserProfileId,
                ProjectAccessDenied = _projectAccessDenied
            };
        }

        // Null means project management is enabled but neither a link nor a document id was found.
        return null;
    }

    private async Task TryFetchProjectFontListAsync(string projectId)
    {
        try
        {
            var projectFontList = await _projectFontValidator.FetchProjectFontListAsync(projectId);
            // On success the list is stored for `TryResolveIncorrectProjectFontsAsync`. On failure
            // an error marker is stored instead, which that method treats as already resolved.
            _pendingProjectFontList = projectFontList;
        }
        catch (Exception ex)
        {
            Logger.Warning(ex, "Failed to fetch project font list for projectId: {0}", projectId);
            _pendingIncorrectProjectFontsInfo = FontInfo.WithError(FontCategoryErrorCode.ServicesDown);
        }
    }

    private async Task TryResolveIncorrectProjectFontsAsync()
    {
        // A non-null `_pendingIncorrectProjectFontsInfo` means a result or error marker was
        // already recorded, so repeated calls return without recomputing.
        if (!_hasLinkedProject || _pendingIncorrectProjectFontsInfo != null)
        {
            return;
        }

        if (_projectFontListFetchTask == null)
        {
            // No task exists when the details query failed or returned null, and the
            // incorrect-fonts info then stays null.
            return;
        }

        try
        {
            await _projectFontListFetchTask;

            // This is checked again because the awaited fetch may have just stored the
            // ServicesDown marker.
            if (_pendingIncorrectProjectFontsInfo != null)
            {
                return;
            }

            // If the font list or the early all-fonts info is missing, nothing is computed and the
            // pending info stays null. `GetIncorrectProjectFontsInfoForResponse` then returns null
            // for a linked project.
            if (_pendingProjectFontList != null && _pendingAllFontsInfo != null)
            {
                var exclusions = BuildIncorrectProjectFontExclusions();
                var md5ToVariationId = BuildMd5ToVariationRecordIdLookup();
                var md5ToFallbackVersion = BuildMd5ToCatalogVersionLookup();
                var result = _projectFontValidator.ComputeIncorrectProjectFonts(
                    _pendingProjectFontList,
                    _pendingAllFontsInfo.Data,
                    exclusions,
                    md5ToVariationId,
                    md5ToFallbackVersion);
                _pendingIncorrectProjectFontsInfo = result.IncorrectFonts;
                _pendingFontVersionConflicts = result.FontVersionConflicts;

                Logger.Info("[PROJECT-VALIDATION] Result: {0} incorrect fonts, {1} version conflicts",
                    result.IncorrectFonts.Data.Count, result.FontVersionConflicts.Count);
            }
        }
        catch (Exception ex)
        {
            Logger.Warning(ex, "Error resolving incorrect project fonts");
            // Any error during the comparison is reported the same way as a failed font list
            // fetch.
            _pendingIncorrectProjectFontsInfo = FontInfo.WithError(FontCategoryErrorCode.ServicesDown);
        }
    }

    /// <summary>
    /// Gets the incorrect project fonts info for the response.
    /// Returns empty if there is no linked project, otherwise the pending data.
    /// </summary>
    private FontInfo? GetIncorrectProjectFontsInfoForResponse()
    {
        if (!_hasLinkedProject)
        {
            // Without a linked project the result is an empty `FontInfo`; with one it may still be
            // null if resolution has not produced anything.
            return FontInfo.Empty();
        }

        return _pendingIncorrectProjectFontsInfo;
    }

    /// <summary>
    /// Builds a lookup from MD5 to server-side VariationRecordId from the document's font data.
    /// First occurrence of each MD5 wins.
    /// </summary>
    private Dictionary<string, string> BuildMd5ToVariationRecordIdLookup()
    {
        // A null or empty font map yields an empty, case-insensitive lookup, so the validator
        // always receives a dictionary.
        if (_pendingAllFontsForPlugin == null || _pendingAllFontsForPlugin.Count == 0)
        {
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        }

        // Fonts missing either value are skipped, and MD5 keys are grouped ignoring case. For
        // example, entries with MD5 "ABC" (id "1") then "abc" (id "2") produce one key mapped to
        // "1", in the order the dictionary enumerates them.
        return _pendingAllFontsForPlugin.Values
            .Where(f => !string.IsNullOrEmpty(f.Md5) && !string.IsNullOrEmpty(f.VariationRecordId))
            .GroupBy(f => f.Md5, StringComparer.OrdinalIgnoreCase)
            .ToDictionary(g => g.Key, g => g.First().VariationRecordId, StringComparer.OrdinalIgnoreCase);
    }

    private Dictionary<string, string> BuildMd5ToCatalogVersionLookup()
    {
        if (_pendingAllFontsForPlugin == null || _pendingAllFontsForPlugin.Count == 0)
        {
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        }

        // This lookup applies the same filtering and first-wins grouping as the variation-id
        // lookup, but maps each MD5 to its catalog version.
        return _pendingAllFontsForPlugin.Values
            .Where(f => !string.IsNullOrEmpty(f.Md5) && !string.IsNullOrEmpty(f.Version))
            .GroupBy(f => f.Md5, StringComparer.OrdinalIgnoreCase)
            .ToDictionary(
                g => g.Key,
                g => g.First().Version,
                StringComparer.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Gets font version conflicts for the response.
    /// Returns null if there is no linked project.
    /// </summary>
    private List<FontVersionConflictEntry>? GetFontVersionConflictsForResponse()
    {
        if (!_hasLinkedProject)
        {
            // Unlike the incorrect-fonts getter, this returns null rather than an empty result
            // when no project is linked.
            return null;
        }

        return _pendingFontVersionConflicts;
    }

    private bool ShouldUseProjectFirstResolution()
    {
        // Project-first resolution requires project management on, a linked project, no access
        // denial, a fetched project font list and a non-empty variations-by-PostScript-name
        // lookup; a failure of any one of these gives false.
        if (_projectManagementEnabled && _hasLinkedProject && !_projectAccessDenied && _pendingProjectFontList != null)
        {
            // The field is read once into a local, so the null check and the count check look at
            // the same dictionary.
            var variationsByPsName = _projectVariationsByPsName;
            return variationsByPsName != null && variationsByPsName.Count > 0;
        }

        return false;
    }

    private bool IsProjectHandledPsName(string psName)
    {
        // A null or empty PostScript name is never treated as handled by the project.
        if (string.IsNullOrEmpty(psName))
        {
            return false;
        }

        // A name counts as handled if it is in either the resolved set or the conflict set; a null
        // set counts as not containing it.
        if (_projectResolvedPsNames?.Contains(psName) ?? false)
        {
            return true;
        }

        return _projectConflictPsNames?.Contains(psName) ?? false;
    }
}
