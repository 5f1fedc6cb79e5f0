/*
 * Akka actor that answers requests for the unified font database by sending each registered
 * message type to a handler that calls one injected repository and wraps either the result or the
 * caught exception in a typed response. Every handler registered in this file, except the one for
 * DestroyDb, runs through ExecuteWithRetry. That path sends the reply to the request's ReplyTo, or
 * to the sender, and when the response carries an exception that ShouldReset accepts, it resets
 * the database once through the setup object and runs the handler again before replying.
 * Initialization and migration use the same path asynchronously. The repositories are set once in
 * the constructor and shared by all handlers, and the activation-record repository serves several
 * message groups.
 */
using Akka.Actor;
using Akka.Event;
using Akka.Util;
using Quanero.Database.Contracts.ActorMessages;
using Quanero.Database.Contracts.ActorMessages.FontCacheMessages;
using Quanero.Database.Contracts.ActorMessages.FontMetaDataMessages;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Errors;
using Quanero.Database.Contracts.Interfaces;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.Database.Contracts.Repositories;
using Quanero.Database.Contracts.Requests;
using Quanero.Database.Contracts.Results;
using Quanero.Database.Actors;
using Quanero.Shareable.Contracts.DataModal;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Quanero.Database.Actors.Unified
{
    /// <summary>
    /// Gets the reply and reset plumbing from BaseDbWorkerActor and overrides ExecuteWithRetry and
    /// DbId. The handler methods return a response object instead of throwing, and
    /// ExecuteWithRetryAsync relies on that to see a failure through the response's Exception
    /// property.
    /// </summary>
    public class UnifiedDbWorkerActor : BaseDbWorkerActor
    {
        /// <summary>
        /// Used only for lifecycle work: SetupAsync then MigrateAsync on initialization,
        /// MigrateAsync alone for migration requests, and ResetAsync when a failed response
        /// qualifies for a reset.
        /// </summary>
        private readonly IUnifiedDbSetup _unifiedDbSetup;
        /// <summary>
        /// Backs the activation-request queue handlers and is also registered with the generic
        /// entity handlers in the constructor.
        /// </summary>
        private readonly IFontActivationRequestsRepository _fontActivationRequestsRepository;
        /// <summary>
        /// Shared by the activation-record, conflict, offline-record and temp-activation handler
        /// groups, so a change to its contract affects requests in several regions of this class.
        /// </summary>
        private readonly IFontActivationRecordRepository _fontActivationRecordRepository;
        /// <summary>
        /// Backs the font cache usage counting, retain/release, unused-record paging and
        /// delete-by-MD5 handlers.
        /// </summary>
        private readonly IFontCacheRecordRecordRepository _fontCacheRecordRecordRepository;
        private readonly IFontDownloadRequestRepository _fontDownloadRequestRepository;
        private readonly IUserSyncedAssetsRepository _userSyncedAssetsRepository;
        private readonly IFontMetaDataRepository _fontMetaDataRepository;
        private readonly IDocumentFontsDataRepository _documentFontsDataRepository;
        private readonly ISessionRepository _sessionRepository;
        private readonly IFontCleanUpProgressRepository _fontCleanUpProgressRepository;
        /// <summary>
        /// Written by the temp-activation handlers and by the stop-sync handler, which copies
        /// records read from the activation-record repository into it.
        /// </summary>
        private readonly IUserTempActivationRecordRepository _userTempActivationRecordRepository;
        private readonly ISyncProgressRepository _syncProgressRepository;
        private readonly IOfflineFontRecordRepository _offlineFontRecordRepository;
        private readonly IOfflineStateRepository _offlineStateRepository;
        /// <summary>
        /// Written by the installed-metadata upsert handler and also by HandleUpsertInstalledFonts,
        /// which calls it before upserting activation records.
        /// </summary>
        private readonly IInstalledFontsMetaDataRepository _installedFontsMetaDataRepository;
        private readonly IFontSyncUnsyncRequestsRepository _fontSyncUnsyncRequestsRepository;
        private readonly IActiveFontConflictsRepository _activeFontConflictsRepository;
        private readonly IFontConflictResolutionAttemptRepository _fontConflictResolutionAttemptRepository;
        private readonly IUserFontPreferenceRepository _userFontPreferenceRepository;
        /// <summary>
        /// Read and written only under the fixed key "current", so the handlers treat the bridge
        /// configuration as a single record.
        /// </summary>
        private readonly IFontBridgeConfigRepository _fontBridgeConfigRepository;
        private readonly IAuditRequestRepository _auditRequestRepository;
        private readonly IFontVaultItemRepository _fontVaultItemRepository;

        #region AuditRequestMessages

        /// <summary>
        /// Binds each audit message type to its handler. Only the first message's payload is read;
        /// for the other two, the message type alone selects the repository call.
        /// </summary>
        public void RegisterAuditRequestHandlers()
        {
            Receive<GetAuditRequestsToProcessMessage>(message =>
                ExecuteWithRetry(() => HandleGetAuditRequestsToProcess(message), message));

            Receive<CorrectAuditRequestsStuckInProcessingStateMessage>(message =>
                ExecuteWithRetry(() => HandleCorrectAuditRequestsStuckInProcessingState(), message));

            Receive<ResetFailedAuditRequestsAndCleanupCompletedMessage>(message =>
                ExecuteWithRetry(() => HandleResetFailedAuditRequestsAndCleanupCompleted(), message));
        }

        /// <summary>
        /// Hands the pagination input to the repository unchanged and wraps the returned requests.
        /// An exception is returned inside the response instead of being thrown, so
        /// ExecuteWithRetry can inspect it and decide on a reset.
        /// </summary>
        private GetAuditRequestsToProcessResponse HandleGetAuditRequestsToProcess(GetAuditRequestsToProcessMessage msg)
        {
            try
            {
                var requests = _auditRequestRepository.GetRequestsToProcess(msg.PaginationInput);
                return new GetAuditRequestsToProcessResponse(requests);
            }
            catch (Exception ex)
            {
                return new GetAuditRequestsToProcessResponse(ex);
            }
        }

        /// <summary>
        /// Takes no input and returns an empty success response; the only outcome a caller can
        /// check is whether Exception is set.
        /// </summary>
        private CorrectAuditRequestsStuckInProcessingStateResponse HandleCorrectAuditRequestsStuckInProcessingState()
        {
            try
            {
                _auditRequestRepository.CorrectRequestsStuckInProcessingState();
                return new CorrectAuditRequestsStuckInProcessingStateResponse();
            }
            catch (Exception ex)
            {
                return new CorrectAuditRequestsStuckInProcessingStateResponse(ex);
            }
        }

        /// <summary>
        /// The repository returns a tuple of reset and deleted counts, which are passed on in that
        /// order.
        /// </summary>
        private ResetFailedAuditRequestsAndCleanupCompletedResponse HandleResetFailedAuditRequestsAndCleanupCompleted()
        {
            try
            {
                var (resetCount, deletedCount) = _auditRequestRepository.ResetFailedAndCleanupCompleted();
                return new ResetFailedAuditRequestsAndCleanupCompletedResponse(resetCount, deletedCount);
            }
            catch (Exception ex)
            {
                // On failure both counts are reported as 0 alongside the exception, so a caller
                // must check Exception before trusting a zero.
                return new ResetFailedAuditRequestsAndCleanupCompletedResponse(0, 0, ex);
            }
        }

        #endregion

        #region DocumentFontsDataMessages

        /// <summary>
        /// Saves the entities in one repository call. Unlike most handlers in this class, it logs
        /// the error itself before returning it.
        /// </summary>
        private SaveDocumentFontsDataResponse HandleSaveDocumentFontsData(
        SaveDocumentFontsDataMessage message)
        {
            try
            {
                _documentFontsDataRepository.SaveDocumentFontsData(message.Entities);
                return new SaveDocumentFontsDataResponse();
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Error saving document fonts data");
                return new SaveDocumentFontsDataResponse(ex);
            }
        }

        /// <summary>
        /// Eleven document-font message types are bound here. Three of them, the psName, MD5 and
        /// psName-for-MD5 queries, are "in other docs or apps" lookups that all take the same AppId
        /// and DocId pair to exclude the current document.
        /// </summary>
        public void RegisterDocumentFontsDataHandlers()
        {
            Receive<SaveDocumentFontsDataMessage>(message =>
               ExecuteWithRetry(() => HandleSaveDocumentFontsData(message), message));

            Receive<CleanUpDocumentFontsDataMessage>(message =>
                ExecuteWithRetry(() => HandleCleanUpDocumentFontsData(message), message));

            Receive<GetPsNamesUsedInOtherDocsOrApps>(message =>
                ExecuteWithRetry(() => HandleFilterPsNamesUsedInOtherDocs(message), message));

            Receive<GetFontMd5SUsedInOtherDocsOrApps>(message =>
                ExecuteWithRetry(() => HandleFilterFontMd5sUsedInOtherDocs(message), message));

            Receive<GetPsNamesForFontMd5SInOtherDocsOrApps>(message =>
                ExecuteWithRetry(() => HandleGetPsNamesForFontMd5sInOtherDocs(message), message));

            Receive<GetMissingPsNameRecordsMessage>(message =>
                ExecuteWithRetry(() => HandleGetMissingPsNameRecords(message), message));

            Receive<GetEligiblePsNamesForDeactivationMessage>(message =>
                ExecuteWithRetry(() => HandleGetEligiblePsNamesForDeactivation(message), message));

            Receive<GetDocumentFontsDataByDocMessage>(message =>
                ExecuteWithRetry(() => HandleGetDocumentFontsDataByDoc(message), message));

            Receive<MarkPsNamesAsEligibleForDeactivationMessage>(message =>
                ExecuteWithRetry(() => HandleMarkPsNamesAsEligibleForDeactivation(message), message));

            Receive<UpdateDocumentFontsVariationHintsByPsNamesMessage>(message =>
                ExecuteWithRetry(() => HandleUpdateDocumentFontsVariationHintsByPsNames(message), message));

            Receive<GetDistinctDocumentFontsPsNamesMessage>(message =>
                ExecuteWithRetry(() => HandleGetDistinctDocumentFontsPsNames(), message));
        }

        /// <summary>
        /// Removes the stored font data for one app and document pair; both identifiers appear in
        /// the log message if the call fails.
        /// </summary>
        private CleanUpDocumentFontsDataResponse HandleCleanUpDocumentFontsData(
            CleanUpDocumentFontsDataMessage message)
        {
            try
            {
                _documentFontsDataRepository.CleanUpDocumentFontsData(message.AppId, message.DocumentId);
                return new CleanUpDocumentFontsDataResponse();
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Error cleaning up document fonts data for appId: {0}, documentId: {1}",
                    message.AppId, message.DocumentId);
                return new CleanUpDocumentFontsDataResponse(ex);
            }
        }

        /// <summary>
        /// Returns the subset of the given psNames that the repository reports as used outside the
        /// given app and document. The log line counts PsNames with LINQ Count, which enumerates
        /// the sequence a second time.
        /// </summary>
        private GetPsNamesUsedInOtherDocsOrAppsResponse HandleFilterPsNamesUsedInOtherDocs(
        GetPsNamesUsedInOtherDocsOrApps message)
        {
            try
            {
                var result = _documentFontsDataRepository.GetPsNamesUsedInOtherDocsOrApps(
                    message.PsNames, message.AppId, message.DocId);
                return new GetPsNamesUsedInOtherDocsOrAppsResponse(result);
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Error filtering psNames used in other docs for docId: {0}, psNames count: {1}",
                    message.DocId, message.PsNames.Count());
                return new GetPsNamesUsedInOtherDocsOrAppsResponse(ex);
            }
        }

        /// <summary>
        /// Same shape as the psName filter, but keyed by font MD5s; only DocId is logged on
        /// failure.
        /// </summary>
        private GetFontMd5SUsedInOtherDocsOrAppsResponse HandleFilterFontMd5sUsedInOtherDocs(
            GetFontMd5SUsedInOtherDocsOrApps message)
        {
            try
            {
                var result = _documentFontsDataRepository.GetFontMd5SUsedInOtherDocsOrApps(
                    message.FontMd5s, message.AppId, message.DocId);
                return new GetFontMd5SUsedInOtherDocsOrAppsResponse(result);
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Error filtering font MD5s used in other docs for docId: {0}", message.DocId);
                return new GetFontMd5SUsedInOtherDocsOrAppsResponse(ex);
            }
        }

        /// <summary>
        /// Maps font MD5s to psNames found in other documents or apps; the same AppId and DocId
        /// exclusion pair as the two filters above is passed through.
        /// </summary>
        private GetPsNamesForFontMd5SInOtherDocsOrAppsResponse HandleGetPsNamesForFontMd5sInOtherDocs(
            GetPsNamesForFontMd5SInOtherDocsOrApps message)
        {
            try
            {
                var result = _documentFontsDataRepository.GetPsNamesForFontMd5SInOtherDocsOrApps(
                    message.FontMd5s, message.AppId, message.DocId);
                return new GetPsNamesForFontMd5SInOtherDocsOrAppsResponse(result);
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Error getting psNames for font MD5s in other docs for docId: {0}", message.DocId);
                return new GetPsNamesForFontMd5SInOtherDocsOrAppsResponse(ex);
            }
        }

        /// <summary>
        /// Shares GetDocumentFontsDataResponse with the two handlers below, so a caller cannot tell
        /// from the response type which query produced the records.
        /// </summary>
        private GetDocumentFontsDataResponse HandleGetMissingPsNameRecords(
            GetMissingPsNameRecordsMessage message)
        {
            try
            {
                var result = _documentFontsDataRepository.GetMissingPsNameRecords(
                    message.AppId, message.DocId);
                return new GetDocumentFontsDataResponse(result);
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Error getting missing psName records for appId: {0}, docId: {1}",
                    message.AppId, message.DocId);
                return new GetDocumentFontsDataResponse(ex);
            }
        }

        /// <summary>
        /// DocId may be null here; the log call substitutes the text "null" so the message still
        /// shows a value.
        /// </summary>
        private GetDocumentFontsDataResponse HandleGetEligiblePsNamesForDeactivation(
            GetEligiblePsNamesForDeactivationMessage message)
        {
            try
            {
                var result = _documentFontsDataRepository.GetEligiblePsNamesForDeactivation(
                    message.AppId, message.DocId);
                return new GetDocumentFontsDataResponse(result);
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Error getting eligible psNames for deactivation for appId: {0}, docId: {1}",
                    message.AppId, message.DocId ?? "null");
                return new GetDocumentFontsDataResponse(ex);
            }
        }

        /// <summary>
        /// Returns all stored font data rows for one app and document pair, wrapped in the shared
        /// document-fonts response type.
        /// </summary>
        private GetDocumentFontsDataResponse HandleGetDocumentFontsDataByDoc(
            GetDocumentFontsDataByDocMessage message)
        {
            try
            {
                var result = _documentFontsDataRepository.GetDocumentFontsDataByDoc(
                    message.AppId, message.DocId);
                return new GetDocumentFontsDataResponse(result);
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Error getting document fonts data for appId: {0}, docId: {1}",
                    message.AppId, message.DocId);
                return new GetDocumentFontsDataResponse(ex);
            }
        }

        /// <summary>
        /// Passes the psNames to the repository and forwards its result as is. The failure log
        /// counts the names, which enumerates PsNames again.
        /// </summary>
        private MarkPsNamesAsEligibleForDeactivationResponse HandleMarkPsNamesAsEligibleForDeactivation(
            MarkPsNamesAsEligibleForDeactivationMessage message)
        {
            try
            {
                var result = _documentFontsDataRepository.MarkPsNamesAsEligibleForDeactivation(message.PsNames);
                return new MarkPsNamesAsEligibleForDeactivationResponse(result);
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Error marking psNames as eligible for deactivation, psNames count: {0}",
                    message.PsNames.Count());
                return new MarkPsNamesAsEligibleForDeactivationResponse(ex);
            }
        }

        /// <summary>
        /// The repository returns how many rows had their variation hints updated, and that count
        /// is the whole response.
        /// </summary>
        private UpdateDocumentFontsVariationHintsByPsNamesResponse
            HandleUpdateDocumentFontsVariationHintsByPsNames(
                UpdateDocumentFontsVariationHintsByPsNamesMessage message)
        {
            try
            {
                var count = _documentFontsDataRepository.UpdateVariationHintsByPsNames(message.Hints);
                return new UpdateDocumentFontsVariationHintsByPsNamesResponse(count);
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Error updating document font variation hints by PsName");
                return new UpdateDocumentFontsVariationHintsByPsNamesResponse(ex);
            }
        }

        /// <summary>
        /// Takes no input; the distinct PostScript names across all stored document font rows come
        /// back in one response.
        /// </summary>
        private GetDistinctDocumentFontsPsNamesResponse HandleGetDistinctDocumentFontsPsNames()
        {
            try
            {
                var psNames = _documentFontsDataRepository.GetDistinctPsNames();
                return new GetDistinctDocumentFontsPsNamesResponse(psNames);
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Error getting distinct document font PostScript names");
                return new GetDistinctDocumentFontsPsNamesResponse(ex);
            }
        }

        #endregion

        #region FontActivationRecordMessages

        /// <summary>
        /// Binds nineteen activation-record message types. GetActivationIdsNotInSyncMessage goes to
        /// HandleGetActivationIdsDifferentWithTargetState, and GetActivatedFontsCountMessage goes
        /// to a handler that ignores the message. Akka's ReceiveActor accepts Receive calls only
        /// while the actor is being constructed or inside Become, which is why this runs from the
        /// constructor.
        /// </summary>
        public void RegisterFontActivationRecordHandlers()
        {
            Receive<GetActivationRecordsByIds>(message =>
                ExecuteWithRetry(() => HandleGetActivationRecordsByIds(message), message));

            Receive<GetActivationRecordsByPaths>(message =>
                ExecuteWithRetry(() => HandleGetActivationRecordsByPaths(message), message));

            Receive<UpsertInstalledFontsMessage>(message =>
                ExecuteWithRetry(() => HandleUpsertInstalledFonts(message), message));

            Receive<GetFontActivationRecordsByPsNames>(message =>
                ExecuteWithRetry(() => HandleGetFontActivationRecordsByPsNames(message), message));

            Receive<GetFontActivationRecordsByMdFives>(message =>
                ExecuteWithRetry(() => HandleGetFontActivationRecordsByMd5s(message), message));

            Receive<GetAllFontActivationRecords>(
                message => ExecuteWithRetry(() => HandleGetAllFontActivationRecords(message), message));

            Receive<GetActivationIdsNotInSyncMessage>(message =>
                ExecuteWithRetry(() => HandleGetActivationIdsDifferentWithTargetState(), message));

            Receive<FilterPsNamesByActivationTypeMessage>(message =>
                ExecuteWithRetry(() => HandleFilterPsNamesByActivationType(message), message));

            Receive<FilterMd5SByActivationTypeMessage>(message =>
                ExecuteWithRetry(() => HandleFilterMd5sByActivationType(message), message));

            Receive<GetRemoteFontStatusCountsByUserId>(message =>
                ExecuteWithRetry(() => HandleGetFontStatusCountsByUserId(message), message));

            Receive<GetFontsCountToCleanupForUserMessage>(message =>
                ExecuteWithRetry(() => HandleGetFontsCountToCleanupForUser(message), message));

            Receive<GetFontsToCleanupForUserMessage>(message =>
                ExecuteWithRetry(() => HandleGetFontsToCleanupForUser(message), message));

            Receive<ReconcileActivationRecordsAfterCleanup>(message =>
                ExecuteWithRetry(() => HandleReconcileActivationRecordsAfterCleanup(message), message));

            Receive<GetActivatedFontsCountMessage>(message =>
                ExecuteWithRetry(() => HandleGetActivatedFontsCount(), message));

            Receive<GetCandidateRecordsForDeactivationMessage>(message =>
                ExecuteWithRetry(() => HandleGetCandidateRecordsForDeactivation(message), message));

            Receive<DeleteActivationRecordsByActivationIdsMessage>(message =>
                ExecuteWithRetry(() => HandleDeleteActivationRecordsByIds(message), message));

            Receive<DeleteStaleDeactivatedRecordsMessage>(message =>
                ExecuteWithRetry(() => HandleDeleteStaleDeactivatedRecords(message), message));

            Receive<GetFontsEligibleToRetryMessage>(message =>
                ExecuteWithRetry(() => HandleGetFontsEligibleToRetry(message), message));

            Receive<GetAllRemoteRecordsWithoutMetaDataMessage>(message =>
                ExecuteWithRetry(() => HandleGetAllRemoteRecordsWithoutMetaData(message), message));
        }

        /// <summary>
        /// Counting is a separate repository call from HandleGetFontsToCleanupForUser, so a count
        /// taken before paging can differ from the rows returned later if the data changes in
        /// between.
        /// </summary>
        private GetFontsCountToCleanupForUserResponse HandleGetFontsCountToCleanupForUser(
            GetFontsCountToCleanupForUserMessage message)
        {
            try
            {
                var count = _fontActivationRecordRepository.GetFontsToCleanupCount(message.UserId);
                return new GetFontsCountToCleanupForUserResponse(count);
            }
            catch (Exception ex)
            {
                return new GetFontsCountToCleanupForUserResponse(ex);
            }
        }

        /// <summary>
        /// Pages the cleanup candidates for one user with the message's pagination input, passed to
        /// the repository as is.
        /// </summary>
        private GetFontsToCleanupForUserResponse HandleGetFontsToCleanupForUser(
            GetFontsToCleanupForUserMessage message)
        {
            try
            {
                var fonts = _fontActivationRecordRepository.GetFontsToCleanup(
                    message.UserId, message.PaginationInput);
                return new GetFontsToCleanupForUserResponse(fonts);
            }
            catch (Exception ex)
            {
                return new GetFontsToCleanupForUserResponse(ex);
            }
        }

        /// <summary>
        /// The message type spells MD5 as MdFives while the property is Md5s; both refer to the
        /// same lookup key.
        /// </summary>
        private GetFontActivationRecordsResponse HandleGetFontActivationRecordsByMd5s(GetFontActivationRecordsByMdFives message)
        {
            try
            {
                var records = _fontActivationRecordRepository.GetRecordsByMd5s(message.Md5s);
                return new GetFontActivationRecordsResponse(records);
            }
            catch (Exception ex)
            {
                return new GetFontActivationRecordsResponse(ex);
            }
        }

        /// <summary>
        /// Reads the total row count first and then one page, in two separate repository calls, and
        /// returns both so a caller can compute how many pages exist.
        /// </summary>
        private GetAllFontActivationRecordsResponse HandleGetAllFontActivationRecords(GetAllFontActivationRecords message)
        {
            try
            {
                var totalCount = _fontActivationRecordRepository.GetCount();
                // Calculate offset from Page and PageSize
                var offset = (message.Page!.Value - 1) * message.PageSize!.Value;
                // Page is 1-based: Page 3 with PageSize 50 gives an offset of (3 − 1) × 50 = 100,
                // so rows 100 to 149 are requested, and Page 1 gives offset 0. If Page or PageSize
                // is null, reading Value throws InvalidOperationException, which the catch below
                // turns into an error response.
                var records = _fontActivationRecordRepository.GetPaged(
                    offset,
                    message.PageSize.Value);

                return new GetAllFontActivationRecordsResponse(records, totalCount);
            }
            catch (Exception ex)
            {
                return new GetAllFontActivationRecordsResponse(ex);
            }
        }

        /// <summary>
        /// Looks up activation records by PostScript name and shares the
        /// GetFontActivationRecordsResponse type with the MD5 lookup above.
        /// </summary>
        private GetFontActivationRecordsResponse HandleGetFontActivationRecordsByPsNames(GetFontActivationRecordsByPsNames message)
        {
            try
            {
                var records = _fontActivationRecordRepository.GetRecordsByPsNames(message.PsNames);
                return new GetFontActivationRecordsResponse(records);
            }
            catch (Exception ex)
            {
                return new GetFontActivationRecordsResponse(ex);
            }
        }

        /// <summary>
        /// Fetches records for the given activation IDs; the repository method name uses the
        /// singular Record but receives the whole ID collection.
        /// </summary>
        private GetActivationRecordsByIdsResponse HandleGetActivationRecordsByIds(GetActivationRecordsByIds message)
        {
            try
            {
                var records = _fontActivationRecordRepository.GetRecordByActivationIds(message.ActivationIds);
                return new GetActivationRecordsByIdsResponse(records);
            }
            catch (Exception ex)
            {
                return new GetActivationRecordsByIdsResponse(ex);
            }
        }

        /// <summary>
        /// Looks up activation records by file path in a single repository call.
        /// </summary>
        private GetActivationRecordsByPathsResponse HandleGetActivationRecordsByPaths(
            GetActivationRecordsByPaths message)
        {
            try
            {
                var records = _fontActivationRecordRepository.GetRecordsByPaths(message.Paths);
                return new GetActivationRecordsByPathsResponse(records);
            }
            catch (Exception ex)
            {
                return new GetActivationRecordsByPathsResponse(ex);
            }
        }

        /// <summary>
        /// Answers GetActivationIdsNotInSyncMessage by asking the repository for the records it
        /// treats as eligible for eventual consistency; the message itself carries nothing that is
        /// read.
        /// </summary>
        private GetActivationIdsNotInSyncResponse HandleGetActivationIdsDifferentWithTargetState()
        {
            try
            {
                var records = _fontActivationRecordRepository.GetFontsEligibleForEventualConsistency();
                return new GetActivationIdsNotInSyncResponse(records);
            }
            catch (Exception ex)
            {
                return new GetActivationIdsNotInSyncResponse(ex);
            }
        }

        /// <summary>
        /// Returns the given psNames filtered by the requested activation type. The filtering
        /// itself happens in the repository.
        /// </summary>
        private GetByActivationTypeResponse HandleFilterPsNamesByActivationType(
            FilterPsNamesByActivationTypeMessage message)
        {
            try
            {
                var filteredPsNames =
                    _fontActivationRecordRepository.FilterPsNamesByActivationType(message.PsNames,
                        message.ActivationType);
                return new GetByActivationTypeResponse(filteredPsNames);
            }
            catch (Exception ex)
            {
                return new GetByActivationTypeResponse(ex);
            }
        }

        /// <summary>
        /// Mirrors the psName filter for MD5s and returns the same GetByActivationTypeResponse
        /// type, so a caller must know which kind of key it sent.
        /// </summary>
        private GetByActivationTypeResponse HandleFilterMd5sByActivationType(
            FilterMd5SByActivationTypeMessage message)
        {
            try
            {
                var filteredMd5s = _fontActivationRecordRepository.FilterMd5sByActivationType(message.Md5s,
                    message.ActivationType);
                return new GetByActivationTypeResponse(filteredMd5s);
            }
            catch (Exception ex)
            {
                return new GetByActivationTypeResponse(ex);
            }
        }

        /// <summary>
        /// The source is fixed to FontSource.Remote, so only counts for remote fonts are returned
        /// for the user, whatever the message contains.
        /// </summary>
        private GetRemoteFontStatusCountsByUserIdResponse HandleGetFontStatusCountsByUserId(GetRemoteFontStatusCountsByUserId message)
        {
            try
            {
                var counts = _fontActivationRecordRepository.GetCountsByUserId(message.UserId, FontSource.Remote);
                return new GetRemoteFontStatusCountsByUserIdResponse(counts);
            }
            catch (Exception ex)
            {
                return new GetRemoteFontStatusCountsByUserIdResponse(ex);
            }
        }

        /// <summary>
        /// Passes the paths that failed cleanup to the repository and returns how many records it
        /// deleted. DbId is echoed in both outcomes, and 0 is reported on failure.
        /// </summary>
        private ReconcileActivationRecordsResponse HandleReconcileActivationRecordsAfterCleanup(
            ReconcileActivationRecordsAfterCleanup message)
        {
            try
            {
                var deletedCount = _fontActivationRecordRepository.ReconcileActivationRecordsAfterCleanup(
                    message.FailedPaths);
                return new ReconcileActivationRecordsResponse(message.DbId, deletedCount);
            }
            catch (Exception ex)
            {
                return new ReconcileActivationRecordsResponse(message.DbId, 0, ex);
            }
        }

        /// <summary>
        /// Deletes activation records by ID and returns the repository's count of deleted rows.
        /// </summary>
        private DeleteActivationRecordsByActivationIdsResponse HandleDeleteActivationRecordsByIds(DeleteActivationRecordsByActivationIdsMessage message)
        {
            try
            {
                var count = _fontActivationRecordRepository.DeleteByActivationIds(message.ActivationIds);
                return new DeleteActivationRecordsByActivationIdsResponse(count);
            }
            catch (Exception ex)
            {
                return new DeleteActivationRecordsByActivationIdsResponse(ex);
            }
        }

        /// <summary>
        /// Writes installed-font metadata first, then the activation records, in two independent
        /// repository calls.
        /// </summary>
        private UpsertInstalledFontsResponse HandleUpsertInstalledFonts(UpsertInstalledFontsMessage message)
        {
            try
            {
                // An empty metadata list skips the metadata call entirely, so only the activation
                // upsert runs.
                if (message.MetaDataRecords.Count > 0)
                {
                    // The empty ID list means this metadata upsert deletes no activation IDs; it
                    // only inserts or updates the given records. If it throws, the activation
                    // upsert below never runs.
                    _installedFontsMetaDataRepository.BulkUpsertAndDeleteByActivationIds(
                        message.MetaDataRecords,
                        new List<string>());
                }
                // VerifiedAt and DeleteOlderLocalAssets are forwarded unchanged to the repository,
                // and its result is returned as the response payload.
                var result = _fontActivationRecordRepository.UpsertInstalledFonts(
                    message.ActivationRecords, message.VerifiedAt,
                    message.DeleteOlderLocalAssets);
                return new UpsertInstalledFontsResponse(result);
            }
            catch (Exception ex)
            {
                return new UpsertInstalledFontsResponse(ex);
            }
        }

        /// <summary>
        /// Takes no input and returns the repository's count of activated fonts.
        /// </summary>
        private GetActivatedFontsCountResponse HandleGetActivatedFontsCount()
        {
            try
            {
                var count = _fontActivationRecordRepository.GetActivatedFontsCount();
                return new GetActivatedFontsCountResponse(count);
            }
            catch (Exception ex)
            {
                return new GetActivatedFontsCountResponse(ex);
            }
        }

        /// <summary>
        /// ExcludePsNames and Limit go to the repository, and ToArray materializes the result so
        /// the response holds a fixed snapshot rather than a lazy sequence.
        /// </summary>
        private GetCandidateRecordsForDeactivationResponse HandleGetCandidateRecordsForDeactivation(
            GetCandidateRecordsForDeactivationMessage message)
        {
            try
            {
                var records = _fontActivationRecordRepository.GetCandidateRecordsForDeactivation(
                    message.ExcludePsNames, message.Limit);
                return new GetCandidateRecordsForDeactivationResponse(records.ToArray());
            }
            catch (Exception ex)
            {
                return new GetCandidateRecordsForDeactivationResponse(ex);
            }
        }

        /// <summary>
        /// Deletes stale deactivated remote records older than LastUserActionBefore; on failure the
        /// count is reported as 0 together with the exception.
        /// </summary>
        private DeleteStaleDeactivatedRecordsResponse HandleDeleteStaleDeactivatedRecords(
            DeleteStaleDeactivatedRecordsMessage message)
        {
            try
            {
                var count = _fontActivationRecordRepository.DeleteStaleDeactivatedRemoteRecords(message.LastUserActionBefore);
                return new DeleteStaleDeactivatedRecordsResponse(count);
            }
            catch (Exception ex)
            {
                return new DeleteStaleDeactivatedRecordsResponse(0, ex);
            }
        }

        /// <summary>
        /// Returns the records the repository marks as retry-eligible for one user.
        /// </summary>
        private GetFontsEligibleToRetryResponse HandleGetFontsEligibleToRetry(GetFontsEligibleToRetryMessage message)
        {
            try
            {
                var records = _fontActivationRecordRepository.GetFontsEligibleToRetry(message.UserId);
                return new GetFontsEligibleToRetryResponse(records);
            }
            catch (Exception ex)
            {
                return new GetFontsEligibleToRetryResponse(ex);
            }
        }

        /// <summary>
        /// Filters remote records lacking metadata by user and state, both taken from the message
        /// unchanged.
        /// </summary>
        private GetAllRemoteRecordsWithoutMetaDataResponse HandleGetAllRemoteRecordsWithoutMetaData(
            GetAllRemoteRecordsWithoutMetaDataMessage message)
        {
            try
            {
                var records = _fontActivationRecordRepository.GetAllRemoteRecordsWithoutMetaData(
                    message.UserId, message.State);
                return new GetAllRemoteRecordsWithoutMetaDataResponse(records);
            }
            catch (Exception ex)
            {
                return new GetAllRemoteRecordsWithoutMetaDataResponse(ex);
            }
        }

        #endregion

        #region FontActivationRequestsMessages

        /// <summary>
        /// Binds ten activation-request message types; DeleteAllPendingRequestsMessage goes to a
        /// handler that takes no argument.
        /// </summary>
        public void RegisterFontActivationRequestsHandlers()
        {
            Receive<GetFontActivationRequestsMessage>(fontRequestsMessage =>
                ExecuteWithRetry(() => HandleGetFontActivationRequests(fontRequestsMessage), fontRequestsMessage));

            Receive<CreateFontActivationRequestsMessage>(fontRequestsMessage =>
                ExecuteWithRetry(() => HandleCreateFontActivationRequests(fontRequestsMessage), fontRequestsMessage));

            Receive<UpdateFontActivationRequestsStageMessage>(fontRequestsMessage =>
                ExecuteWithRetry(() => HandleUpdateFontActivationRequestsStage(fontRequestsMessage),
                    fontRequestsMessage));

            Receive<GetFontActivationRequestsByMdFivesAndStageMessage>(fontRequestsMessage =>
                ExecuteWithRetry(() => HandleGetFontActivationRequestsByMd5sAndStage(fontRequestsMessage),
                    fontRequestsMessage));

            Receive<CorrectStuckFontActivationRequestsMessage>(fontRequestsMessage =>
                ExecuteWithRetry(() => HandleCorrectStuckFontActivationRequests(fontRequestsMessage),
                    fontRequestsMessage));

            Receive<DeleteCompletedFontActivationRequestsMessage>(fontRequestsMessage =>
                ExecuteWithRetry(() => HandleDeleteCompletedFontActivationRequests(fontRequestsMessage),
                    fontRequestsMessage));

            Receive<DeletePendingRequestsForOtherUsersMessage>(fontRequestsMessage =>
                ExecuteWithRetry(() => HandleDeletePendingRequestsForOtherUsers(fontRequestsMessage),
                    fontRequestsMessage));

            Receive<DeleteAllPendingRequestsMessage>(fontRequestsMessage =>
                ExecuteWithRetry(() => HandleDeleteAllPendingRequests(), fontRequestsMessage));

            Receive<GetActivationRequestsByCorrelationIdMessage>(fontRequestsMessage =>
                ExecuteWithRetry(() => HandleGetActivationRequestsByCorrelationId(fontRequestsMessage),
                    fontRequestsMessage));

            Receive<GetCleanupRequestStatusCountsMessage>(fontRequestsMessage =>
                ExecuteWithRetry(() => HandleGetCleanupRequestStatusCounts(fontRequestsMessage),
                    fontRequestsMessage));
        }

        /// <summary>
        /// Fetches one page of activation requests to process, using the message's pagination
        /// input.
        /// </summary>
        private GetFontActivationRequestsResponse HandleGetFontActivationRequests(
            GetFontActivationRequestsMessage msg)
        {
            try
            {
                var requests = _fontActivationRequestsRepository.GetRequestsToProcess(msg.PaginationInput);
                return new GetFontActivationRequestsResponse(requests);
            }
            catch (Exception ex)
            {
                return new GetFontActivationRequestsResponse(ex);
            }
        }

        /// <summary>
        /// Creates all requests in the message with a single repository call; the success response
        /// carries no data.
        /// </summary>
        private CreateFontActivationRequestsResponse HandleCreateFontActivationRequests(
            CreateFontActivationRequestsMessage msg)
        {
            try
            {
                _fontActivationRequestsRepository.CreateRequests(msg.FontActivationRequests);
                return new CreateFontActivationRequestsResponse();
            }
            catch (Exception ex)
            {
                return new CreateFontActivationRequestsResponse(ex);
            }
        }

        /// <summary>
        /// Sets one stage on every listed request ID in a single call.
        /// </summary>
        private UpdateFontActivationRequestsStageResponse HandleUpdateFontActivationRequestsStage(
            UpdateFontActivationRequestsStageMessage msg)
        {
            try
            {
                _fontActivationRequestsRepository.UpdateStage(msg.RequestIds, msg.Stage);
                return new UpdateFontActivationRequestsStageResponse();
            }
            catch (Exception ex)
            {
                return new UpdateFontActivationRequestsStageResponse(ex);
            }
        }

        /// <summary>
        /// Selects requests matching both the MD5 list and one stage.
        /// </summary>
        private GetFontActivationRequestsByMdFivesAndStageResponse HandleGetFontActivationRequestsByMd5sAndStage(
            GetFontActivationRequestsByMdFivesAndStageMessage msg)
        {
            try
            {
                var requests = _fontActivationRequestsRepository.GetRequestsByMd5sAndStage(msg.Md5s, msg.Stage);
                return new GetFontActivationRequestsByMdFivesAndStageResponse(requests);
            }
            catch (Exception ex)
            {
                return new GetFontActivationRequestsByMdFivesAndStageResponse(ex);
            }
        }

        /// <summary>
        /// The parameter is discarded because the repository call needs no input.
        /// </summary>
        private CorrectStuckFontActivationRequestsResponse HandleCorrectStuckFontActivationRequests(
            CorrectStuckFontActivationRequestsMessage _)
        {
            try
            {
                _fontActivationRequestsRepository.CorrectRequestsStuckInProcessingState();
                return new CorrectStuckFontActivationRequestsResponse();
            }
            catch (Exception ex)
            {
                return new CorrectStuckFontActivationRequestsResponse(ex);
            }
        }

        /// <summary>
        /// Deletes completed requests created before the message's cutoff; the success response
        /// carries no deleted count.
        /// </summary>
        private DeleteCompletedFontActivationRequestsResponse HandleDeleteCompletedFontActivationRequests(
            DeleteCompletedFontActivationRequestsMessage msg)
        {
            try
            {
                _fontActivationRequestsRepository.DeleteCompletedRequestsCreatedBefore(msg.CreatedBefore);
                return new DeleteCompletedFontActivationRequestsResponse();
            }
            catch (Exception ex)
            {
                return new DeleteCompletedFontActivationRequestsResponse(ex);
            }
        }

        /// <summary>
        /// Passes the current user's ID so the repository can remove pending requests that belong
        /// to other users.
        /// </summary>
        private DeletePendingRequestsForOtherUsersResponse HandleDeletePendingRequestsForOtherUsers(
            DeletePendingRequestsForOtherUsersMessage msg)
        {
            try
            {
                _fontActivationRequestsRepository.DeletePendingRequestsForOtherUsers(msg.UserId);
                return new DeletePendingRequestsForOtherUsersResponse();
            }
            catch (Exception ex)
            {
                return new DeletePendingRequestsForOtherUsersResponse(ex);
            }
        }

        /// <summary>
        /// Deletes all pending requests without a user filter, unlike the handler above.
        /// </summary>
        private DeleteAllPendingRequestsResponse HandleDeleteAllPendingRequests()
        {
            try
            {
                _fontActivationRequestsRepository.DeleteAllPendingRequests();
                return new DeleteAllPendingRequestsResponse();
            }
            catch (Exception ex)
            {
                return new DeleteAllPendingRequestsResponse(ex);
            }
        }

        /// <summary>
        /// Returns the requests sharing one correlation ID.
        /// </summary>
        private GetActivationRequestsByCorrelationIdResponse HandleGetActivationRequestsByCorrelationId(
            GetActivationRequestsByCorrelationIdMessage msg)
        {
            try
            {
                var result = _fontActivationRequestsRepository.GetRequestsByCorrelationId(msg.CorrelationId);
                return new GetActivationRequestsByCorrelationIdResponse(result);
            }
            catch (Exception ex)
            {
                return new GetActivationRequestsByCorrelationIdResponse(ex);
            }
        }

        /// <summary>
        /// Forwards UserId, CorrelationId and InitialTotalCount to the repository, which produces
        /// the counts; nothing is computed here.
        /// </summary>
        private GetCleanupRequestStatusCountsResponse HandleGetCleanupRequestStatusCounts(
            GetCleanupRequestStatusCountsMessage msg)
        {
            try
            {
                var result = _fontActivationRequestsRepository.GetCleanupRequestStatusCounts(
                    msg.UserId, msg.CorrelationId, msg.InitialTotalCount);
                return new GetCleanupRequestStatusCountsResponse(result);
            }
            catch (Exception ex)
            {
                return new GetCleanupRequestStatusCountsResponse(ex);
            }
        }

        #endregion

        #region FontBridgeConfigMessages

        /// <summary>
        /// Three config message types; the get and delete handlers need nothing from their messages
        /// because they always use the fixed key "current".
        /// </summary>
        private void RegisterFontBridgeConfigHandlers()
        {
            Receive<SaveFontBridgeConfig>(msg => ExecuteWithRetry(() => HandleSaveFontBridgeConfig(msg), msg));
            Receive<GetFontBridgeConfig>(msg => ExecuteWithRetry(() => HandleGetFontBridgeConfig(), msg));
            Receive<DeleteFontBridgeConfig>(msg => ExecuteWithRetry(() => HandleDeleteFontBridgeConfig(), msg));
        }

        /// <summary>
        /// Stores the given config through Update; whether a missing row is created is decided by
        /// the repository.
        /// </summary>
        private SaveFontBridgeConfigResponse HandleSaveFontBridgeConfig(SaveFontBridgeConfig msg)
        {
            try
            {
                _fontBridgeConfigRepository.Update(msg.Config);
                return new SaveFontBridgeConfigResponse();
            }
            catch (Exception ex)
            {
                return new SaveFontBridgeConfigResponse(ex);
            }
        }

        private GetFontBridgeConfigResponse HandleGetFontBridgeConfig()
        {
            try
            {
                // A missing config is not an error here: whatever GetById returns, null included,
                // is wrapped and sent back.
                var result = _fontBridgeConfigRepository.GetById("current");
                return new GetFontBridgeConfigResponse(result);
            }
            catch (Exception ex)
            {
                return new GetFontBridgeConfigResponse(ex);
            }
        }

        private DeleteFontBridgeConfigResponse HandleDeleteFontBridgeConfig()
        {
            try
            {
                var existing = _fontBridgeConfigRepository.GetById("current");
                // Reads before deleting so that an absent config counts as a successful delete
                // rather than an error.
                if (existing != null)
                    _fontBridgeConfigRepository.Delete(existing);
                return new DeleteFontBridgeConfigResponse();
            }
            catch (Exception ex)
            {
                return new DeleteFontBridgeConfigResponse(ex);
            }
        }

        #endregion

        #region FontCacheRequestsMessages

        /// <summary>
        /// Binds the seven font cache message types; the add and reduce handlers reject empty input
        /// before reaching the repository.
        /// </summary>
        public void RegisterFontCacheRequestsHandlers()
        {
            Receive<GetFontCacheRecordsByMdFives>(message =>
                ExecuteWithRetry(() => HandleGetFontCacheRecordsByMdFives(message), message));

            Receive<AddOrIncrementFontUsage>(message => ExecuteWithRetry(() => HandleAddFontUsage(message), message));

            Receive<ReduceFontUsage>(message => ExecuteWithRetry(() => HandleRemoveFontUsage(message), message));

            Receive<DeleteFontCacheRecordMessage>(message =>
                ExecuteWithRetry(() => HandleDeleteFontCacheRecord(message), message));

            Receive<UnusedFontCacheRecordMessage>(message =>
                ExecuteWithRetry(() => HandleGetFontCacheUnusedRecords(message), message));

            Receive<RetainUsedFontsMessage>(message =>
                ExecuteWithRetry(() => HandleRetainUsedFonts(message), message));

            Receive<ReleaseAllFontsForGivenIdMessage>(message =>
                ExecuteWithRetry(() => HandleReleaseAllFontsForGivenId(message), message));
        }

        /// <summary>
        /// Returns the repository's count for retaining fonts under the given retainer ID.
        /// </summary>
        private RetainUsedFontsDbResponse HandleRetainUsedFonts(RetainUsedFontsMessage message)
        {
            try
            {
                var count = _fontCacheRecordRecordRepository.RetainUsedFonts(message.RetainerId);
                return new RetainUsedFontsDbResponse(count);
            }
            catch (Exception ex)
            {
                return new RetainUsedFontsDbResponse(ex);
            }
        }

        /// <summary>
        /// Counterpart of RetainUsedFonts for the same retainer ID; the count comes straight from
        /// the repository.
        /// </summary>
        private ReleaseAllFontsForGivenIdDbResponse HandleReleaseAllFontsForGivenId(
            ReleaseAllFontsForGivenIdMessage message)
        {
            try
            {
                var count = _fontCacheRecordRecordRepository.ReleaseAllFontsForGivenId(message.RetainerId);
                return new ReleaseAllFontsForGivenIdDbResponse(count);
            }
            catch (Exception ex)
            {
                return new ReleaseAllFontsForGivenIdDbResponse(ex);
            }
        }

        private ReduceFontUsageResponse HandleRemoveFontUsage(ReduceFontUsage message)
        {
            try
            {
                // A null or empty MD5 list returns a response carrying an ArgumentException and
                // never calls the repository. ShouldReset does not accept that exception type, so
                // no reset follows.
                if (message.MdFives == null || !message.MdFives.Any())
                    return new ReduceFontUsageResponse
                        { Exception = new ArgumentException("FontMd5 must be provided.") };

                // Decreases usage for every listed MD5 in one call; the response reports no
                // counts.
                _fontCacheRecordRecordRepository.ReduceUsageCount(message.MdFives);

                return new ReduceFontUsageResponse();
            }
            catch (Exception ex)
            {
                return new ReduceFontUsageResponse(ex);
            }
        }

        private AddOrIncrementFontUsageResponse HandleAddFontUsage(AddOrIncrementFontUsage message)
        {
            try
            {
                // Same guard as the reduce handler: a null or empty UsageRecords list is rejected
                // with an ArgumentException, and its message reads "FontMd5 must be provided."
                // even though records, not MD5s, are checked.
                if (message.UsageRecords == null || !message.UsageRecords.Any())
                    return new AddOrIncrementFontUsageResponse
                        { Exception = new ArgumentException("FontMd5 must be provided.") };

                // Adds new usage records or increments existing ones in a single repository call.
                _fontCacheRecordRecordRepository.AddOrIncrementUsage(message.UsageRecords);

                return new AddOrIncrementFontUsageResponse();
            }
            catch (Exception ex)
            {
                return new AddOrIncrementFontUsageResponse(ex);
            }
        }

        private GetFontCacheRecordsResponse HandleGetFontCacheRecordsByMdFives(
            GetFontCacheRecordsByMdFives message)
        {
            try
            {
                // The repository returns a dictionary of FontCacheRecord values, which is passed
                // on as is.
                var records = _fontCacheRecordRecordRepository.GetByMd5s(message.Md5s);
                return new GetFontCacheRecordsResponse(records);
            }
            catch (Exception ex)
            {
                // On failure the response holds an empty dictionary instead of null, with the
                // exception attached, so callers can enumerate it safely and must check Exception.
                return new GetFontCacheRecordsResponse(
                    new Dictionary<string, FontCacheRecord>()) { Exception = ex };
            }
        }

        private GetUnusedFontCacheRecordsResponse HandleGetFontCacheUnusedRecords(
            UnusedFontCacheRecordMessage message)
        {
            try
            {
                // Copies the four paging and filter fields from the message into the repository's
                // query object; no defaults are applied here.
                var query = new UnusedFontRecordsQuery
                {
                    Offset = message.Offset,
                    PageSize = message.PageSize,
                    DaysCount = message.DaysCount,
                    Md5s = message.Md5s
                };

                // The repository returns a dictionary plus a flag saying whether more unused
                // records remain beyond this page.
                var (records, hasMoreUnusedRecords) = _fontCacheRecordRecordRepository.GetUnusedFontRecords(query);

                // Only the dictionary values are sent, as a list, so the keys are dropped from the
                // response.
                return new GetUnusedFontCacheRecordsResponse(records.Values.ToList(), hasMoreUnusedRecords);
            }
            catch (Exception ex)
            {
                // On failure an empty list and false are returned, so a paging loop driven by the
                // flag stops instead of asking for more.
                return new GetUnusedFontCacheRecordsResponse([], false)
                    { Exception = ex };
            }
        }

        private DeleteFontCacheRecordResponse HandleDeleteFontCacheRecord(DeleteFontCacheRecordMessage message)
        {
            try
            {
                // The repository returns the deleted records as a dictionary, and only its values
                // reach the response.
                var deletedRecords = _fontCacheRecordRecordRepository.DeleteByMd5(message.FontMd5s);
                return new DeleteFontCacheRecordResponse(deletedRecords.Values.ToList());
            }
            catch (Exception ex)
            {
                return new DeleteFontCacheRecordResponse([])
                    { Exception = ex };
            }
        }

        #endregion

        #region FontCleanUpProgressMessages

        /// <summary>
        /// Binds the two cleanup-progress messages; both echo the message's DbId in their
        /// responses.
        /// </summary>
        public void RegisterFontCleanUpProgressHandlers()
        {
            Receive<BulkUpdateAllCleanupProgressToCompletedMessage>(message =>
                ExecuteWithRetry(() => HandleBulkUpdateAllCleanupProgressToCompleted(message), message));

            Receive<DeleteCompletedCleanupProgressMessage>(message =>
                ExecuteWithRetry(() => HandleDeleteCompletedCleanupProgress(message), message));
        }

        /// <summary>
        /// Passes the per-entry cleaned and failed font data to the repository, which marks
        /// progress as completed; the affected row count is returned, or 0 with the exception on
        /// failure.
        /// </summary>
        private BulkUpdateAllCleanupProgressToCompletedResponse HandleBulkUpdateAllCleanupProgressToCompleted(
            BulkUpdateAllCleanupProgressToCompletedMessage message)
        {
            try
            {
                var affectedRows = _fontCleanUpProgressRepository.BulkUpdateAllToCompleted(
                    message.CleanedFontsPerEntry, message.FailedFontsPerEntry);
                return new BulkUpdateAllCleanupProgressToCompletedResponse(message.DbId, affectedRows);
            }
            catch (Exception ex)
            {
                return new BulkUpdateAllCleanupProgressToCompletedResponse(message.DbId, 0, ex);
            }
        }

        /// <summary>
        /// Deletes every progress row with completed status; nothing in the message is used except
        /// DbId, which is echoed back.
        /// </summary>
        private DeleteCompletedCleanupProgressResponse HandleDeleteCompletedCleanupProgress(
            DeleteCompletedCleanupProgressMessage message)
        {
            try
            {
                var deletedRows = _fontCleanUpProgressRepository.DeleteAllWhereStatusCompleted();
                return new DeleteCompletedCleanupProgressResponse(message.DbId, deletedRows);
            }
            catch (Exception ex)
            {
                return new DeleteCompletedCleanupProgressResponse(message.DbId, 0, ex);
            }
        }

        #endregion

        #region FontConflictMessages

        /// <summary>
        /// Binds eight conflict-related message types drawn from four repositories: active
        /// conflicts, resolution attempts, activation records and user preferences.
        /// </summary>
        public void RegisterFontConflictHandlers()
        {
            Receive<GetActiveFontConflicts>(msg =>
                ExecuteWithRetry(() => HandleGetActiveFontConflicts(msg), msg));
            Receive<GetConflictResolutionHistory>(msg =>
                ExecuteWithRetry(() => HandleGetConflictResolutionHistory(msg), msg));
            Receive<GetConflictingRecords>(msg =>
                ExecuteWithRetry(() => HandleGetConflictingRecords(msg), msg));
            Receive<FilterPsNamesWithoutPendingAttempts>(msg =>
                ExecuteWithRetry(() => HandleFilterPsNamesWithoutPendingAttempts(msg), msg));
            Receive<GetPendingConflictResolutionAttempts>(msg =>
                ExecuteWithRetry(() => HandleGetPendingConflictResolutionAttempts(), msg));
            Receive<UpdateActiveFontConflicts>(msg =>
                ExecuteWithRetry(() => HandleUpdateActiveFontConflicts(msg), msg));
            Receive<GetUserFontPreferencesBatch>(msg =>
                ExecuteWithRetry(() => HandleGetUserFontPreferencesBatch(msg), msg));
            Receive<UpsertUserFontPreference>(msg =>
                ExecuteWithRetry(() => HandleUpsertUserFontPreference(msg), msg));
        }

        /// <summary>
        /// The repository returns a page of active conflicts together with the total count, and
        /// both are returned for paging.
        /// </summary>
        private GetActiveFontConflictsResponse HandleGetActiveFontConflicts(
            GetActiveFontConflicts message)
        {
            try
            {
                var (conflicts, totalCount) = _activeFontConflictsRepository.GetPagedActiveConflicts(message.PaginationInput);
                return new GetActiveFontConflictsResponse(conflicts, totalCount);
            }
            catch (Exception ex)
            {
                return new GetActiveFontConflictsResponse(ex);
            }
        }

        /// <summary>
        /// Pages the resolution-attempt history and returns the page plus the total count, like the
        /// active-conflict handler.
        /// </summary>
        private GetConflictResolutionHistoryResponse HandleGetConflictResolutionHistory(
            GetConflictResolutionHistory message)
        {
            try
            {
                var (attempts, totalCount) = _fontConflictResolutionAttemptRepository.GetPagedConflictResolutionAttemptHistory(
                    message.PaginationInput);
                return new GetConflictResolutionHistoryResponse(attempts, totalCount);
            }
            catch (Exception ex)
            {
                return new GetConflictResolutionHistoryResponse(ex);
            }
        }

        /// <summary>
        /// Reads from the activation-record repository: records for the given psNames, with
        /// MinActivatedCount passed as the threshold.
        /// </summary>
        private GetConflictingRecordsResponse HandleGetConflictingRecords(
            GetConflictingRecords message)
        {
            try
            {
                var records = _fontActivationRecordRepository.GetConflictingRecords(
                    message.PsNames,
                    message.MinActivatedCount);
                return new GetConflictingRecordsResponse(records);
            }
            catch (Exception ex)
            {
                return new GetConflictingRecordsResponse(ex);
            }
        }

        /// <summary>
        /// Returns those psNames that the attempt repository reports as having no pending
        /// resolution attempt.
        /// </summary>
        private FilterPsNamesWithoutPendingAttemptsResponse HandleFilterPsNamesWithoutPendingAttempts(
            FilterPsNamesWithoutPendingAttempts message)
        {
            try
            {
                var filteredPsNames = _fontConflictResolutionAttemptRepository.FilterPsNamesWithoutPendingAttempts(
                    message.PsNames);
                return new FilterPsNamesWithoutPendingAttemptsResponse(filteredPsNames);
            }
            catch (Exception ex)
            {
                return new FilterPsNamesWithoutPendingAttemptsResponse(ex);
            }
        }

        /// <summary>
        /// ToArray copies the pending attempts into an array before they are placed in the
        /// response.
        /// </summary>
        private GetPendingConflictResolutionAttemptsResponse HandleGetPendingConflictResolutionAttempts()
        {
            try
            {
                var attempts = _fontConflictResolutionAttemptRepository.GetPendingAttempts();
                return new GetPendingConflictResolutionAttemptsResponse(attempts.ToArray());
            }
            catch (Exception ex)
            {
                return new GetPendingConflictResolutionAttemptsResponse(ex);
            }
        }

        /// <summary>
        /// Replaces or updates the active conflict records with the message's list in one call;
        /// success carries no data.
        /// </summary>
        private UpdateActiveFontConflictsResponse HandleUpdateActiveFontConflicts(
            UpdateActiveFontConflicts message)
        {
            try
            {
                _activeFontConflictsRepository.UpdateActiveFontConflictsRecords(message.Conflicts);
                return new UpdateActiveFontConflictsResponse();
            }
            catch (Exception ex)
            {
                return new UpdateActiveFontConflictsResponse(ex);
            }
        }

        /// <summary>
        /// Fetches preferences for many psNames but only for a single user ID.
        /// </summary>
        private GetUserFontPreferencesBatchResponse HandleGetUserFontPreferencesBatch(
            GetUserFontPreferencesBatch message)
        {
            try
            {
                var preferences = _userFontPreferenceRepository.GetByPsNamesAndUserId(message.PsNames, message.UserId);
                return new GetUserFontPreferencesBatchResponse(preferences);
            }
            catch (Exception ex)
            {
                return new GetUserFontPreferencesBatchResponse(ex);
            }
        }

        private UpsertUserFontPreferenceResponse HandleUpsertUserFontPreference(
            UpsertUserFontPreference message)
        {
            try
            {
                // The single preference is wrapped in a one-element collection because the
                // repository only offers a bulk update; success always reports true.
                _userFontPreferenceRepository.BulkUpdate([message.Preference]);
                return new UpsertUserFontPreferenceResponse(true);
            }
            catch (Exception ex)
            {
                return new UpsertUserFontPreferenceResponse(ex);
            }
        }

        #endregion

        #region FontDownloadRequestMessages

        /// <summary>
        /// Binds the four download-request message types; the stuck-request correction needs no
        /// message data.
        /// </summary>
        public void RegisterFontDownloadRequestHandlers()
        {
            Receive<GetFontDownloadRequestsMessage>(message =>
                ExecuteWithRetry(() => HandleGetFontDownloadRequests(message), message));

            Receive<CreateFontDownloadRequestsMessage>(message =>
                ExecuteWithRetry(() => HandleCreateFontDownloadRequests(message), message));

            Receive<CorrectFontDownloadRequestsStuckInProcessingMessage>(message =>
                ExecuteWithRetry(() => HandleCorrectFontDownloadRequestsStuckInProcessing(), message));

            Receive<DeleteCompletedFontDownloadRequestsCreatedBeforeMessage>(message =>
                ExecuteWithRetry(() => HandleDeleteCompletedFontDownloadRequestsCreatedBefore(message), message));
        }

        /// <summary>
        /// Both the pagination input and the message's Lane are forwarded, so each lane is paged
        /// separately by the repository.
        /// </summary>
        private GetFontDownloadRequestsResponse HandleGetFontDownloadRequests(GetFontDownloadRequestsMessage msg)
        {
            try
            {
                var requests = _fontDownloadRequestRepository.GetRequestsToProcess(msg.PaginationInput, msg.Lane);
                return new GetFontDownloadRequestsResponse(requests);
            }
            catch (Exception ex)
            {
                return new GetFontDownloadRequestsResponse(ex);
            }
        }

        /// <summary>
        /// Creates all download requests in the message in one call.
        /// </summary>
        private CreateFontDownloadRequestsResponse HandleCreateFontDownloadRequests(CreateFontDownloadRequestsMessage msg)
        {
            try
            {
                _fontDownloadRequestRepository.CreateRequests(msg.FontDownloadRequests);
                return new CreateFontDownloadRequestsResponse();
            }
            catch (Exception ex)
            {
                return new CreateFontDownloadRequestsResponse(ex);
            }
        }

        /// <summary>
        /// Delegates to the repository's stuck-request correction; the response carries only
        /// success or the exception.
        /// </summary>
        private CorrectFontDownloadRequestsStuckInProcessingResponse HandleCorrectFontDownloadRequestsStuckInProcessing()
        {
            try
            {
                _fontDownloadRequestRepository.CorrectRequestsStuckInProcessingState();
                return new CorrectFontDownloadRequestsStuckInProcessingResponse();
            }
            catch (Exception ex)
            {
                return new CorrectFontDownloadRequestsStuckInProcessingResponse(ex);
            }
        }

        /// <summary>
        /// The cutoff property here is CreatedBeforeUtc, unlike the CreatedBefore used by the
        /// activation and sync/unsync request deletes.
        /// </summary>
        private DeleteCompletedFontDownloadRequestsCreatedBeforeResponse HandleDeleteCompletedFontDownloadRequestsCreatedBefore(
            DeleteCompletedFontDownloadRequestsCreatedBeforeMessage msg)
        {
            try
            {
                _fontDownloadRequestRepository.DeleteCompletedRequestsCreatedBefore(msg.CreatedBeforeUtc);
                return new DeleteCompletedFontDownloadRequestsCreatedBeforeResponse();
            }
            catch (Exception ex)
            {
                return new DeleteCompletedFontDownloadRequestsCreatedBeforeResponse(ex);
            }
        }

        #endregion

        #region FontMetaDataMessages

        /// <summary>
        /// Binds six metadata lookups and one delete; Get3PfFontMetaDataMessage goes to a handler
        /// that takes no argument.
        /// </summary>
        public void RegisterFontMetaDataHandlers()
        {
            Receive<GetFontMetaDataByFontIdsMessage>(message =>
                ExecuteWithRetry(() => HandleGetFontMetaDataByFontIds(message), message));

            Receive<GetFontMetaDataByFontMd5SMessage>(message =>
                ExecuteWithRetry(() => HandleGetFontMetaDataByMd5s(message), message));

            Receive<GetFontMetaDataByFontPsNamesMessage>(message =>
                ExecuteWithRetry(() => HandleGetFontMetaDataByPsNames(message), message));

            Receive<GetAllFontMetaDataByMd5sMessage>(message =>
                ExecuteWithRetry(() => HandleGetAllFontMetaDataByMd5s(message), message));

            Receive<DeleteFontMetaDataByMd5SMessage>(message =>
                ExecuteWithRetry(() => HandleDeleteFontMetaDataByMd5s(message), message));

            Receive<Get3PfFontMetaDataMessage>(message =>
                ExecuteWithRetry(() => HandleGet3pfFontMetaData(), message));
        }

        /// <summary>
        /// Looks up metadata by font ID, sharing GetFontMetaDataResponse with the MD5 lookup below.
        /// </summary>
        private GetFontMetaDataResponse HandleGetFontMetaDataByFontIds(GetFontMetaDataByFontIdsMessage msg)
        {
            try
            {
                var fonts = _fontMetaDataRepository.GetByFontIds(msg.FontIds);
                return new GetFontMetaDataResponse(fonts);
            }
            catch (Exception ex)
            {
                return new GetFontMetaDataResponse(ex);
            }
        }

        /// <summary>
        /// Calls GetByMd5s, while HandleGetAllFontMetaDataByMd5s calls GetAllByMd5s; the two return
        /// different response types, and the difference between the queries lies in the repository.
        /// </summary>
        private GetFontMetaDataResponse HandleGetFontMetaDataByMd5s(GetFontMetaDataByFontMd5SMessage msg)
        {
            try
            {
                var fonts = _fontMetaDataRepository.GetByMd5s(msg.FontMd5s);
                return new GetFontMetaDataResponse(fonts);
            }
            catch (Exception ex)
            {
                return new GetFontMetaDataResponse(ex);
            }
        }

        /// <summary>
        /// PsName lookups get their own response type, GetFontMetaDataByPsNameResponse.
        /// </summary>
        private GetFontMetaDataByPsNameResponse HandleGetFontMetaDataByPsNames(GetFontMetaDataByFontPsNamesMessage msg)
        {
            try
            {
                var fonts = _fontMetaDataRepository.GetByPsNames(msg.PsNames);
                return new GetFontMetaDataByPsNameResponse(fonts);
            }
            catch (Exception ex)
            {
                return new GetFontMetaDataByPsNameResponse(ex);
            }
        }

        /// <summary>
        /// Uses the repository's GetAllByMd5s variant and wraps it in
        /// GetAllFontMetaDataByMd5sResponse.
        /// </summary>
        private GetAllFontMetaDataByMd5sResponse HandleGetAllFontMetaDataByMd5s(
            GetAllFontMetaDataByMd5sMessage msg)
        {
            try
            {
                var fonts = _fontMetaDataRepository.GetAllByMd5s(msg.FontMd5s);
                return new GetAllFontMetaDataByMd5sResponse(fonts);
            }
            catch (Exception ex)
            {
                return new GetAllFontMetaDataByMd5sResponse(ex);
            }
        }

        /// <summary>
        /// Returns how many metadata rows were deleted for the given MD5s.
        /// </summary>
        private DeleteFontMetaDataByMd5SResponse HandleDeleteFontMetaDataByMd5s(
            DeleteFontMetaDataByMd5SMessage msg)
        {
            try
            {
                var count = _fontMetaDataRepository.DeleteByMd5s(msg.FontMd5s);
                return new DeleteFontMetaDataByMd5SResponse(count);
            }
            catch (Exception ex)
            {
                return new DeleteFontMetaDataByMd5SResponse(ex);
            }
        }

        /// <summary>
        /// Returns whatever GetAll3pfFonts yields, with no filtering in this method.
        /// </summary>
        private Get3PfFontMetaDataResponse HandleGet3pfFontMetaData()
        {
            try
            {
                var result = _fontMetaDataRepository.GetAll3pfFonts();
                return new Get3PfFontMetaDataResponse(result);
            }
            catch (Exception ex)
            {
                return new Get3PfFontMetaDataResponse(ex);
            }
        }

        #endregion

        #region FontSyncUnsyncRequestsMessages

        /// <summary>
        /// Binds six sync/unsync request message types; the stuck-request correction and failed-API
        /// reset handlers take no argument.
        /// </summary>
        public void RegisterFontSyncUnsyncRequestsHandlers()
        {
            Receive<GetFontSyncUnsyncRequestsToProcessMessage>(message =>
                ExecuteWithRetry(() => HandleGetFontSyncUnsyncRequestsToProcess(message), message));

            Receive<UpdateFontSyncUnsyncRequestMessage>(message =>
                ExecuteWithRetry(() => HandleUpdateFontSyncUnsyncRequest(message), message));

            Receive<CreateFontSyncUnsyncRequestMessage>(message =>
                ExecuteWithRetry(() => HandleCreateFontSyncUnsyncRequest(message), message));

            Receive<CorrectRequestsStuckInProcessingStateMessage>(message =>
                ExecuteWithRetry(() => HandleCorrectRequestsStuckInProcessingState(), message));

            Receive<ResetFailedApiRequestsMessage>(message =>
                ExecuteWithRetry(() => HandleResetFailedApiRequests(), message));

            Receive<DeleteCompletedFontSyncUnsyncRequestsMessage>(message =>
                ExecuteWithRetry(() => HandleDeleteCompletedFontSyncUnsyncRequests(message), message));
        }

        /// <summary>
        /// Passes user ID, pagination input and a creation cutoff, so only that user's requests
        /// created before the cutoff are paged.
        /// </summary>
        private GetFontSyncUnsyncRequestsToProcessResponse HandleGetFontSyncUnsyncRequestsToProcess(
            GetFontSyncUnsyncRequestsToProcessMessage msg)
        {
            try
            {
                var requests = _fontSyncUnsyncRequestsRepository.GetRequestsToProcess(msg.UserId, msg.PaginationInput,
                    msg.RequestCreatedBefore);
                return new GetFontSyncUnsyncRequestsToProcessResponse(requests);
            }
            catch (Exception ex)
            {
                return new GetFontSyncUnsyncRequestsToProcessResponse(ex);
            }
        }

        /// <summary>
        /// Updates a single request through the repository's Update method.
        /// </summary>
        private UpdateFontSyncUnsyncRequestResponse HandleUpdateFontSyncUnsyncRequest(
            UpdateFontSyncUnsyncRequestMessage msg)
        {
            try
            {
                _fontSyncUnsyncRequestsRepository.Update(msg.Request);
                return new UpdateFontSyncUnsyncRequestResponse();
            }
            catch (Exception ex)
            {
                return new UpdateFontSyncUnsyncRequestResponse(ex);
            }
        }

        /// <summary>
        /// Creates every request in the message in one repository call.
        /// </summary>
        private CreateFontSyncUnsyncRequestResponse HandleCreateFontSyncUnsyncRequest(
            CreateFontSyncUnsyncRequestMessage msg)
        {
            try
            {
                _fontSyncUnsyncRequestsRepository.CreateRequests(msg.Requests);
                return new CreateFontSyncUnsyncRequestResponse();
            }
            catch (Exception ex)
            {
                return new CreateFontSyncUnsyncRequestResponse(ex);
            }
        }

        /// <summary>
        /// Handles CorrectRequestsStuckInProcessingStateMessage, whose name does not mention
        /// sync/unsync, by correcting the sync/unsync request repository only.
        /// </summary>
        private CorrectRequestsStuckInProcessingStateResponse HandleCorrectRequestsStuckInProcessingState()
        {
            try
            {
                _fontSyncUnsyncRequestsRepository.CorrectRequestsStuckInProcessingState();
                return new CorrectRequestsStuckInProcessingStateResponse();
            }
            catch (Exception ex)
            {
                return new CorrectRequestsStuckInProcessingStateResponse(ex);
            }
        }

        /// <summary>
        /// Returns how many failed API requests the repository reset.
        /// </summary>
        private ResetFailedApiRequestsResponse HandleResetFailedApiRequests()
        {
            try
            {
                var count = _fontSyncUnsyncRequestsRepository.ResetFailedApiRequests();
                return new ResetFailedApiRequestsResponse(count);
            }
            catch (Exception ex)
            {
                // The named argument selects the constructor overload that carries only the
                // exception.
                return new ResetFailedApiRequestsResponse(exception: ex);
            }
        }

        /// <summary>
        /// Deletes completed sync/unsync requests created before the cutoff; no count is returned.
        /// </summary>
        private DeleteCompletedFontSyncUnsyncRequestsResponse HandleDeleteCompletedFontSyncUnsyncRequests(
            DeleteCompletedFontSyncUnsyncRequestsMessage msg)
        {
            try
            {
                _fontSyncUnsyncRequestsRepository.DeleteCompletedRequestsCreatedBefore(msg.CreatedBefore);
                return new DeleteCompletedFontSyncUnsyncRequestsResponse();
            }
            catch (Exception ex)
            {
                return new DeleteCompletedFontSyncUnsyncRequestsResponse(ex);
            }
        }

        #endregion

        #region FontVaultItemMessages

        /// <summary>
        /// The only font vault message type handled by this actor.
        /// </summary>
        public void RegisterFontVaultItemHandlers()
        {
            Receive<DeleteFontVaultItemsModifiedBeforeMessage>(msg =>
                ExecuteWithRetry(() => HandleDeleteFontVaultItemsModifiedBefore(msg), msg));
        }

        /// <summary>
        /// Deletes a user's vault items modified before the cutoff and returns the repository's
        /// deleted count.
        /// </summary>
        private DeleteFontVaultItemsModifiedBeforeResponse HandleDeleteFontVaultItemsModifiedBefore(
            DeleteFontVaultItemsModifiedBeforeMessage msg)
        {
            try
            {
                var deleted = _fontVaultItemRepository.DeleteModifiedBefore(msg.UserId, msg.ModifiedBefore);
                return new DeleteFontVaultItemsModifiedBeforeResponse(deleted);
            }
            catch (Exception ex)
            {
                return new DeleteFontVaultItemsModifiedBeforeResponse(ex);
            }
        }

        #endregion

        #region InstalledFontsMetaDataMessages

        /// <summary>
        /// Binds eight installed-font metadata message types; the source-count query takes no
        /// argument.
        /// </summary>
        public void RegisterInstalledFontsMetaDataHandlers()
        {
            Receive<GetInstalledFontsMetaDataByMdFivesMessage>(message =>
                ExecuteWithRetry(() => HandleGetInstalledFontsMetaDataByMd5s(message), message));

            Receive<GetInstalledFontsMetaDataByActivationIdsMessage>(message =>
                ExecuteWithRetry(() => HandleGetInstalledFontsMetaDataByActivationIds(message), message));

            Receive<GetInstalledFontsMetaDataByPsNamesMessage>(message =>
                ExecuteWithRetry(() => HandleGetInstalledFontsMetaDataByPsNames(message), message));

            Receive<GetInstalledFontsMetaDataByFamilyNamesMessage>(message =>
                ExecuteWithRetry(() => HandleGetInstalledFontsMetaDataByFamilyNames(message), message));

            Receive<GetAllInstalledFontsMetaDataByMd5sMessage>(message =>
                ExecuteWithRetry(() => HandleGetAllInstalledFontsMetaDataByMd5s(message), message));

            Receive<GetPaginatedInstalledFontsMetaDataMessage>(message =>
                ExecuteWithRetry(() => HandleGetPaginatedInstalledFontsMetaData(message), message));

            Receive<GetInstalledFontsSourceCountsMessage>(message =>
                ExecuteWithRetry(() => HandleGetInstalledFontsSourceCounts(), message));

            Receive<UpsertInstalledFontsMetaDataMessage>(message =>
                ExecuteWithRetry(() => HandleUpsertInstalledFontsMetaData(message), message));
        }

        /// <summary>
        /// Looks up installed-font metadata by MD5 through GetByFontMd5s.
        /// </summary>
        private GetInstalledFontsMetaDataByMdFivesResponse HandleGetInstalledFontsMetaDataByMd5s(
            GetInstalledFontsMetaDataByMdFivesMessage message)
        {
            try
            {
                var result = _installedFontsMetaDataRepository.GetByFontMd5s(message.FontMd5s);
                return new GetInstalledFontsMetaDataByMdFivesResponse(result);
            }
            catch (Exception ex)
            {
                return new GetInstalledFontsMetaDataByMdFivesResponse(ex);
            }
        }

        /// <summary>
        /// Fetches installed-font metadata for the given activation IDs.
        /// </summary>
        private GetInstalledFontsMetaDataByActivationIdsResponse
            HandleGetInstalledFontsMetaDataByActivationIds(
                GetInstalledFontsMetaDataByActivationIdsMessage message)
        {
            try
            {
                var result =
                    _installedFontsMetaDataRepository.GetByActivationIds(message.ActivationIds);
                return new GetInstalledFontsMetaDataByActivationIdsResponse(result);
            }
            catch (Exception ex)
            {
                return new GetInstalledFontsMetaDataByActivationIdsResponse(ex);
            }
        }

        /// <summary>
        /// Looks up installed-font metadata by PostScript name.
        /// </summary>
        private GetInstalledFontsMetaDataByPsNamesResponse HandleGetInstalledFontsMetaDataByPsNames(
            GetInstalledFontsMetaDataByPsNamesMessage message)
        {
            try
            {
                var result = _installedFontsMetaDataRepository.GetByPsNames(message.PsNames);
                return new GetInstalledFontsMetaDataByPsNamesResponse(result);
            }
            catch (Exception ex)
            {
                return new GetInstalledFontsMetaDataByPsNamesResponse(ex);
            }
        }

        /// <summary>
        /// Looks up installed-font metadata by family name.
        /// </summary>
        private GetInstalledFontsMetaDataByFamilyNamesResponse HandleGetInstalledFontsMetaDataByFamilyNames(
            GetInstalledFontsMetaDataByFamilyNamesMessage message)
        {
            try
            {
                var result = _installedFontsMetaDataRepository.GetByFamilyNames(message.FamilyNames);
                return new GetInstalledFontsMetaDataByFamilyNamesResponse(result);
            }
            catch (Exception ex)
            {
                return new GetInstalledFontsMetaDataByFamilyNamesResponse(ex);
            }
        }

        /// <summary>
        /// Uses GetAllByFontMd5s rather than GetByFontMd5s and returns its own response type, so
        /// the two MD5 queries can return different sets.
        /// </summary>
        private GetAllInstalledFontsMetaDataByMd5sResponse HandleGetAllInstalledFontsMetaDataByMd5s(
            GetAllInstalledFontsMetaDataByMd5sMessage message)
        {
            try
            {
                var result = _installedFontsMetaDataRepository.GetAllByFontMd5s(message.FontMd5s);
                return new GetAllInstalledFontsMetaDataByMd5sResponse(result);
            }
            catch (Exception ex)
            {
                return new GetAllInstalledFontsMetaDataByMd5sResponse(ex);
            }
        }

        /// <summary>
        /// Pages by the message's pagination and source filter, returning the page and the total
        /// count for that source.
        /// </summary>
        private GetPaginatedInstalledFontsMetaDataResponse HandleGetPaginatedInstalledFontsMetaData(
            GetPaginatedInstalledFontsMetaDataMessage message)
        {
            try
            {
                var (records, totalCount) =
                    _installedFontsMetaDataRepository.GetPaginatedData(message.Pagination, message.Source);
                return new GetPaginatedInstalledFontsMetaDataResponse(records, totalCount);
            }
            catch (Exception ex)
            {
                return new GetPaginatedInstalledFontsMetaDataResponse(ex);
            }
        }

        /// <summary>
        /// The repository returns a named tuple, and its three counts go into the response in the
        /// order total, file system, vault source.
        /// </summary>
        private GetInstalledFontsSourceCountsResponse HandleGetInstalledFontsSourceCounts()
        {
            try
            {
                var result = _installedFontsMetaDataRepository.GetInstalledFontsSourceCounts();
                return new GetInstalledFontsSourceCountsResponse(result.totalCount, result.fileSystemCount, result.vaultSourceCount);
            }
            catch (Exception ex)
            {
                return new GetInstalledFontsSourceCountsResponse(ex);
            }
        }

        private UpsertInstalledFontsMetaDataResponse HandleUpsertInstalledFontsMetaData(
            UpsertInstalledFontsMetaDataMessage message)
        {
            try
            {
                // Upserts the given entities and deletes the listed activation IDs in one
                // repository call, returning both counts. This is the same method
                // HandleUpsertInstalledFonts calls with an empty delete list.
                var result = _installedFontsMetaDataRepository.BulkUpsertAndDeleteByActivationIds(
                    message.Entities, message.DeletedActivationIds);
                return new UpsertInstalledFontsMetaDataResponse(result.upsertedCount,
                    result.deletedCount);
            }
            catch (Exception ex)
            {
                return new UpsertInstalledFontsMetaDataResponse(ex);
            }
        }

        #endregion

        #region OfflineFontRecordResponses

        /// <summary>
        /// Binds two offline-related messages. Despite this group's name, the source-and-state
        /// query is answered from the activation-record repository.
        /// </summary>
        private void RegisterOfflineFontRecordHandlers()
        {
            Receive<GetFontActivationRecordsBySourceAndState>(msg =>
                ExecuteWithRetry(() => HandleGetBySourceAndState(msg), msg));
            Receive<BulkInsertOfflineFontRecords>(msg =>
                ExecuteWithRetry(() => HandleBulkInsertOfflineFontRecords(msg), msg));
        }

        /// <summary>
        /// Filters activation records by source and state, both taken from the message.
        /// </summary>
        private GetFontActivationRecordsBySourceAndStateResponse HandleGetBySourceAndState(
            GetFontActivationRecordsBySourceAndState msg)
        {
            try
            {
                var records = _fontActivationRecordRepository.GetRecordsBySourceAndState(msg.Source, msg.State);
                return new GetFontActivationRecordsBySourceAndStateResponse(records);
            }
            catch (Exception ex)
            {
                return new GetFontActivationRecordsBySourceAndStateResponse(ex);
            }
        }

        private BulkInsertOfflineFontRecordsResponse HandleBulkInsertOfflineFontRecords(
            BulkInsertOfflineFontRecords msg)
        {
            try
            {
                // Materializing once means the sequence is enumerated only a single time and the
                // count returned matches what was passed to BulkUpdate.
                var records = msg.Records.ToList();
                // The handler is named bulk insert but calls the repository's BulkUpdate.
                _offlineFontRecordRepository.BulkUpdate(records);
                return new BulkInsertOfflineFontRecordsResponse(records.Count);
            }
            catch (Exception ex)
            {
                return new BulkInsertOfflineFontRecordsResponse(ex);
            }
        }

        #endregion

        #region OfflineStateMessages

        /// <summary>
        /// Both offline-state handlers work on the single record stored under the key "current".
        /// </summary>
        private void RegisterOfflineStateHandlers()
        {
            Receive<SaveOfflineState>(msg => ExecuteWithRetry(() => HandleSaveOfflineState(msg), msg));
            Receive<GetCurrentOfflineState>(msg => ExecuteWithRetry(() => HandleGetCurrentOfflineState(), msg));
        }

        /// <summary>
        /// Saves the state through Update; how a missing row is handled depends on the repository.
        /// </summary>
        private SaveOfflineStateResponse HandleSaveOfflineState(SaveOfflineState msg)
        {
            try
            {
                _offlineStateRepository.Update(msg.State);
                return new SaveOfflineStateResponse();
            }
            catch (Exception ex)
            {
                return new SaveOfflineStateResponse(ex);
            }
        }

        private GetCurrentOfflineStateResponse HandleGetCurrentOfflineState()
        {
            try
            {
                // Returns whatever is stored under "current", null included, without treating
                // absence as an error.
                var state = _offlineStateRepository.GetById("current");
                return new GetCurrentOfflineStateResponse(state);
            }
            catch (Exception ex)
            {
                return new GetCurrentOfflineStateResponse(ex);
            }
        }

        #endregion

        #region SessionMessages

        /// <summary>
        /// Binds seven session message types; four of them need nothing from their messages.
        /// </summary>
        private void RegisterSessionHandlers()
        {
            Receive<GetCurrentActiveSessionMessage>(msg =>
                ExecuteWithRetry(() => HandleGetActiveSession(), msg));
            Receive<GetAllActiveSessionsMessage>(msg =>
                ExecuteWithRetry(() => HandleGetAllActiveSessions(), msg));
            Receive<SaveSessionMessage>(msg =>
                ExecuteWithRetry(() => HandleSaveSession(msg), msg));
            Receive<DeactivateSessionMessage>(msg =>
                ExecuteWithRetry(() => HandleDeactivateSession(msg), msg));
            Receive<DeactivateAllSessionsMessage>(msg =>
                ExecuteWithRetry(() => HandleDeactivateAllSessions(), msg));
            Receive<DeleteAllSessionsMessage>(msg =>
                ExecuteWithRetry(() => HandleDeleteAllSessions(), msg));
            Receive<RemoveSessionMessage>(msg =>
                ExecuteWithRetry(() => HandleRemoveSession(msg), msg));
        }

        /// <summary>
        /// Returns the repository's current active session, which may be null; that outcome is
        /// passed on as is.
        /// </summary>
        private GetCurrentActiveSessionResponse HandleGetActiveSession()
        {
            try
            {
                var session = _sessionRepository.GetCurrentActiveSession();
                return new GetCurrentActiveSessionResponse(session);
            }
            catch (Exception ex)
            {
                return new GetCurrentActiveSessionResponse(ex);
            }
        }

        /// <summary>
        /// Returns all sessions the repository reports as active.
        /// </summary>
        private GetAllActiveSessionsResponse HandleGetAllActiveSessions()
        {
            try
            {
                var sessions = _sessionRepository.GetAllActiveSessions();
                return new GetAllActiveSessionsResponse(sessions);
            }
            catch (Exception ex)
            {
                return new GetAllActiveSessionsResponse(ex);
            }
        }

        private SaveSessionResponse HandleSaveSession(SaveSessionMessage msg)
        {
            try
            {
                // The single session is wrapped in a one-element collection because only a bulk
                // update is available.
                _sessionRepository.BulkUpdate([msg.Session]);
                return new SaveSessionResponse();
            }
            catch (Exception ex)
            {
                return new SaveSessionResponse(ex);
            }
        }

        /// <summary>
        /// Deactivates the session identified by the message's user ID.
        /// </summary>
        private DeactivateSessionResponse HandleDeactivateSession(DeactivateSessionMessage msg)
        {
            try
            {
                _sessionRepository.DeactivateSession(msg.UserId);
                return new DeactivateSessionResponse();
            }
            catch (Exception ex)
            {
                return new DeactivateSessionResponse(ex);
            }
        }

        /// <summary>
        /// Deactivates all sessions without a user filter.
        /// </summary>
        private DeactivateAllSessionsResponse HandleDeactivateAllSessions()
        {
            try
            {
                _sessionRepository.DeactivateAllSessions();
                return new DeactivateAllSessionsResponse();
            }
            catch (Exception ex)
            {
                return new DeactivateAllSessionsResponse(ex);
            }
        }

        /// <summary>
        /// Unlike deactivation, this deletes the session rows and returns the deleted count.
        /// </summary>
        private DeleteAllSessionsResponse HandleDeleteAllSessions()
        {
            try
            {
                var count = _sessionRepository.DeleteAllSessions();
                return new DeleteAllSessionsResponse(count);
            }
            catch (Exception ex)
            {
                return new DeleteAllSessionsResponse(ex);
            }
        }

        private RemoveSessionResponse HandleRemoveSession(RemoveSessionMessage msg)
        {
            try
            {
                // The user ID serves as the session's key. A missing session leads to no delete
                // call and still yields a success response, so the request can be repeated.
                var session = _sessionRepository.GetById(msg.UserId);
                if (session != null)
                    _sessionRepository.Delete(session);
                return new RemoveSessionResponse();
            }
            catch (Exception ex)
            {
                return new RemoveSessionResponse(ex);
            }
        }

        #endregion

        #region SyncProgressMessages

        /// <summary>
        /// Binds three sync-progress message types; each handler logs its own error with the user
        /// ID.
        /// </summary>
        private void RegisterSyncProgressHandlers()
        {
            Receive<CalculateSyncProgressContextMessage>(msg =>
                ExecuteWithRetry(() => HandleCalculateSyncProgressContext(msg), msg));
            Receive<SaveSyncProgressMessage>(msg =>
                ExecuteWithRetry(() => HandleSaveSyncProgress(msg), msg));
            Receive<DeleteSyncProgressByUserIdMessage>(msg =>
                ExecuteWithRetry(() => HandleDeleteSyncProgressByUserId(msg), msg));
        }

        /// <summary>
        /// The repository builds the progress context for one user; nothing is computed here.
        /// </summary>
        private CalculateSyncProgressContextResponse HandleCalculateSyncProgressContext(
            CalculateSyncProgressContextMessage msg)
        {
            try
            {
                var result = _syncProgressRepository.CalculateSyncProgressContext(msg.UserId);
                return new CalculateSyncProgressContextResponse(result);
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Error building sync progress context for user {UserId}", msg.UserId);
                return new CalculateSyncProgressContextResponse(ex);
            }
        }

        /// <summary>
        /// Saves the given progress and echoes the same object back in the success response.
        /// </summary>
        private SaveSyncProgressResponse HandleSaveSyncProgress(SaveSyncProgressMessage msg)
        {
            try
            {
                _syncProgressRepository.SaveSyncProgress(msg.Progress);
                return new SaveSyncProgressResponse(msg.Progress);
            }
            catch (Exception ex)
            {
                // On failure the user ID is read from the progress object, so a null Progress
                // would throw inside this catch block.
                Logger.Error(ex, "Error saving sync progress for user {UserId}", msg.Progress.UserId);
                return new SaveSyncProgressResponse(ex);
            }
        }

        /// <summary>
        /// Removes sync progress for one user; success carries no count.
        /// </summary>
        private DeleteSyncProgressByUserIdResponse HandleDeleteSyncProgressByUserId(
            DeleteSyncProgressByUserIdMessage msg)
        {
            try
            {
                _syncProgressRepository.DeleteByUserId(msg.UserId);
                return new DeleteSyncProgressByUserIdResponse();
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Error deleting sync progress for user {UserId}", msg.UserId);
                return new DeleteSyncProgressByUserIdResponse(ex);
            }
        }

        #endregion

        #region UserSyncedAssetsMessages

        /// <summary>
        /// Binds seven synced-asset message types, all keyed by user ID except
        /// AddSyncedAssetsMessage, which carries the assets themselves.
        /// </summary>
        private void RegisterUserSyncedAssetsHandlers()
        {
            Receive<GetAssetsNeedsToBeProcessedMessage>(msg =>
                ExecuteWithRetry(() => HandleGetAssetsNeedsToBeProcessed(msg), msg));

            Receive<AddSyncedAssetsMessage>(msg =>
                ExecuteWithRetry(() => HandleAddSyncedAssets(msg), msg));

            Receive<UnsyncAssetsModifiedBeforeMessage>(msg =>
                ExecuteWithRetry(() => HandleUnsyncAssetsModifiedBefore(msg), msg));

            Receive<GetLatestCursorIdMessage>(msg =>
                ExecuteWithRetry(() => HandleGetLatestCursorId(msg), msg));

            Receive<ResetUserSyncedAssetsIsProcessedStateMessage>(msg =>
                ExecuteWithRetry(() => HandleResetUserSyncedAssetsIsProcessedState(msg), msg));

            Receive<DeleteUserSyncedAssetsForUserMessage>(msg =>
                ExecuteWithRetry(() => HandleDeleteUserSyncedAssetsForUser(msg), msg));

            Receive<GetSyncedFontMd5sForUserMessage>(msg =>
                ExecuteWithRetry(() => HandleGetSyncedFontMd5sForUser(msg), msg));
        }

        /// <summary>
        /// Pages the assets still to be processed for one user with the message's pagination input.
        /// </summary>
        private GetAssetsNeedsToBeProcessedResponse HandleGetAssetsNeedsToBeProcessed(GetAssetsNeedsToBeProcessedMessage msg)
        {
            try
            {
                var assets = _userSyncedAssetsRepository.GetAssetsNeedsToBeProcessed(msg.UserId, msg.PaginationInput);
                return new GetAssetsNeedsToBeProcessedResponse(assets);
            }
            catch (Exception ex)
            {
                return new GetAssetsNeedsToBeProcessedResponse(ex);
            }
        }

        /// <summary>
        /// Adds all assets in the message in one repository call.
        /// </summary>
        private AddSyncedAssetsResponse HandleAddSyncedAssets(AddSyncedAssetsMessage msg)
        {
            try
            {
                _userSyncedAssetsRepository.AddSyncedAssets(msg.Assets);
                return new AddSyncedAssetsResponse();
            }
            catch (Exception ex)
            {
                return new AddSyncedAssetsResponse(ex);
            }
        }

        /// <summary>
        /// Passes user ID and cutoff so the repository can unsync that user's assets modified
        /// before the cutoff.
        /// </summary>
        private UnsyncAssetsModifiedBeforeResponse HandleUnsyncAssetsModifiedBefore(UnsyncAssetsModifiedBeforeMessage msg)
        {
            try
            {
                _userSyncedAssetsRepository.UnsyncAssetsModifiedBefore(msg.UserId, msg.ModifiedBefore);
                return new UnsyncAssetsModifiedBeforeResponse();
            }
            catch (Exception ex)
            {
                return new UnsyncAssetsModifiedBeforeResponse(ex);
            }
        }

        /// <summary>
        /// Returns the latest cursor ID the repository holds for the user.
        /// </summary>
        private GetLatestCursorIdResponse HandleGetLatestCursorId(GetLatestCursorIdMessage msg)
        {
            try
            {
                var cursorId = _userSyncedAssetsRepository.GetLatestCursorId(msg.UserId);
                return new GetLatestCursorIdResponse(cursorId);
            }
            catch (Exception ex)
            {
                // On failure the cursor is reported as null together with the exception, so a null
                // cursor alone does not mean no cursor exists.
                return new GetLatestCursorIdResponse(null, exception: ex);
            }
        }

        /// <summary>
        /// Resets the processed state of all synced assets for one user.
        /// </summary>
        private ResetUserSyncedAssetsIsProcessedStateResponse HandleResetUserSyncedAssetsIsProcessedState(
            ResetUserSyncedAssetsIsProcessedStateMessage msg)
        {
            try
            {
                _userSyncedAssetsRepository.ResetIsProcessedStateForUser(msg.UserId);
                return new ResetUserSyncedAssetsIsProcessedStateResponse();
            }
            catch (Exception ex)
            {
                return new ResetUserSyncedAssetsIsProcessedStateResponse(ex);
            }
        }

        /// <summary>
        /// Returns the number of the user's assets deleted, or 0 with the exception on failure.
        /// </summary>
        private DeleteUserSyncedAssetsForUserResponse HandleDeleteUserSyncedAssetsForUser(
            DeleteUserSyncedAssetsForUserMessage msg)
        {
            try
            {
                var deletedCount = _userSyncedAssetsRepository.DeleteAssetsForUser(msg.UserId);
                return new DeleteUserSyncedAssetsForUserResponse(deletedCount);
            }
            catch (Exception ex)
            {
                return new DeleteUserSyncedAssetsForUserResponse(0, ex);
            }
        }

        /// <summary>
        /// Returns the font MD5s the repository reports as synced for the user.
        /// </summary>
        private GetSyncedFontMd5sForUserResponse HandleGetSyncedFontMd5sForUser(
            GetSyncedFontMd5sForUserMessage msg)
        {
            try
            {
                var md5s = _userSyncedAssetsRepository.GetSyncedFontMd5sForUser(msg.UserId);
                return new GetSyncedFontMd5sForUserResponse(md5s);
            }
            catch (Exception ex)
            {
                return new GetSyncedFontMd5sForUserResponse(ex);
            }
        }

        #endregion

        #region UserTempActivationRecordMessages

        /// <summary>
        /// Binds five temp-activation message types, one of which, stop-sync persistence, also
        /// reads from the activation-record repository.
        /// </summary>
        private void RegisterUserTempActivationRecordHandlers()
        {
            Receive<GetUserTempActivationRecordsByUserIdMessage>(msg =>
                ExecuteWithRetry(() => HandleGetByUserId(msg), msg));

            Receive<DeleteUserTempActivationRecordsForUserIdMessage>(msg =>
                ExecuteWithRetry(() => HandleDeleteRecordsForUserId(msg), msg));

            Receive<BulkDeleteUserTempActivationRecordsMessage>(msg =>
                ExecuteWithRetry(() => HandleBulkDeleteRecords(msg), msg));

            Receive<SyncUserTempActivationRecordsMessage>(msg =>
                ExecuteWithRetry(() => HandleSyncRecords(msg), msg));

            Receive<PersistUserTempActivationRecordsOnStopSyncMessage>(msg =>
                ExecuteWithRetry(() => HandlePersistUserTempActivationRecordsOnStopSync(msg), msg));
        }

        /// <summary>
        /// Reads the stored temporary activation records for one user.
        /// </summary>
        private GetUserTempActivationRecordsByUserIdResponse HandleGetByUserId(GetUserTempActivationRecordsByUserIdMessage msg)
        {
            try
            {
                var records = _userTempActivationRecordRepository.GetRecordsForUser(msg.UserId);
                return new GetUserTempActivationRecordsByUserIdResponse(records);
            }
            catch (Exception ex)
            {
                return new GetUserTempActivationRecordsByUserIdResponse(ex);
            }
        }

        /// <summary>
        /// Deletes all temporary activation records of a user and returns the deleted count.
        /// </summary>
        private DeleteUserTempActivationRecordsForUserIdResponse HandleDeleteRecordsForUserId(
            DeleteUserTempActivationRecordsForUserIdMessage msg)
        {
            try
            {
                var count = _userTempActivationRecordRepository.DeleteRecordsForUser(msg.UserId);
                return new DeleteUserTempActivationRecordsForUserIdResponse(count);
            }
            catch (Exception ex)
            {
                return new DeleteUserTempActivationRecordsForUserIdResponse(ex);
            }
        }

        /// <summary>
        /// Deletes exactly the records listed in the message; no count is returned.
        /// </summary>
        private BulkDeleteUserTempActivationRecordsResponse HandleBulkDeleteRecords(
            BulkDeleteUserTempActivationRecordsMessage msg)
        {
            try
            {
                _userTempActivationRecordRepository.DeleteRecords(msg.Records);
                return new BulkDeleteUserTempActivationRecordsResponse();
            }
            catch (Exception ex)
            {
                return new BulkDeleteUserTempActivationRecordsResponse(ex);
            }
        }

        /// <summary>
        /// Adds and deletes in one repository call, passing both lists from the message unchanged.
        /// </summary>
        private SyncUserTempActivationRecordsResponse HandleSyncRecords(
            SyncUserTempActivationRecordsMessage msg)
        {
            try
            {
                _userTempActivationRecordRepository.SyncRecords(msg.RecordsToAdd, msg.RecordsToDelete);
                return new SyncUserTempActivationRecordsResponse();
            }
            catch (Exception ex)
            {
                return new SyncUserTempActivationRecordsResponse(ex);
            }
        }

        /// <summary>
        /// Copies the user's currently activated temporary records from the activation-record
        /// repository into the temp-record store, in a read followed by a write.
        /// </summary>
        private PersistUserTempActivationRecordsOnStopSyncResponse HandlePersistUserTempActivationRecordsOnStopSync(
            PersistUserTempActivationRecordsOnStopSyncMessage msg)
        {
            try
            {
                // ToList materializes the query once, so the same list is written and then counted
                // for the response.
                var recordsToAdd = _fontActivationRecordRepository
                    .GetActivatedTemporaryRecordsForUser(msg.UserId)
                    .ToList();

                // Persist the currently activated temporary records
                _userTempActivationRecordRepository.SyncRecords(recordsToAdd, new List<UserTempActivationRecord>());


                // The count reported is the number of records read and passed to SyncRecords; it
                // does not come from the repository.
                return new PersistUserTempActivationRecordsOnStopSyncResponse(recordsToAdd.Count);
            }
            catch (Exception ex)
            {
                return new PersistUserTempActivationRecordsOnStopSyncResponse(ex);
            }
        }

        #endregion

        #region macrorepo

        /// <summary>
        /// Identifies this worker as the unified database to the base class.
        /// </summary>
        protected override DbId DbId => DbId.UnifiedDb;

        /// <summary>
        /// userDetailsRepository is not stored in a field. It is used only to register generic
        /// entity handlers, so no handler in this class reads it directly.
        /// </summary>
        public UnifiedDbWorkerActor(
            IUnifiedDbSetup unifiedDbSetup,
            IEntityRepository<UserDetails> userDetailsRepository,
            IFontActivationRequestsRepository fontActivationRequestsRepository,
            IFontActivationRecordRepository fontActivationRecordRepository,
            IFontCacheRecordRecordRepository fontCacheRecordRecordRepository,
            IFontDownloadRequestRepository fontDownloadRequestRepository,
            IUserSyncedAssetsRepository userSyncedAssetsRepository,
            IFontMetaDataRepository fontMetaDataRepository,
            IDocumentFontsDataRepository documentFontsDataRepository,
            ISessionRepository sessionRepository,
            IFontCleanUpProgressRepository fontCleanUpProgressRepository,
            IUserTempActivationRecordRepository userTempActivationRecordRepository,
            ISyncProgressRepository syncProgressRepository,
            IOfflineFontRecordRepository offlineFontRecordRepository,
            IOfflineStateRepository offlineStateRepository,
            IInstalledFontsMetaDataRepository installedFontsMetaDataRepository,
            IFontSyncUnsyncRequestsRepository fontSyncUnsyncRequestsRepository,
            IActiveFontConflictsRepository activeFontConflictsRepository,
            IFontConflictResolutionAttemptRepository fontConflictResolutionAttemptRepository,
            IUserFontPreferenceRepository userFontPreferenceRepository,
            IFontBridgeConfigRepository fontBridgeConfigRepository,
            IAuditRequestRepository auditRequestRepository,
            IFontVaultItemRepository fontVaultItemRepository)
        {
            _unifiedDbSetup = unifiedDbSetup;
            _fontActivationRequestsRepository = fontActivationRequestsRepository;
            _fontActivationRecordRepository = fontActivationRecordRepository;
            _fontCacheRecordRecordRepository = fontCacheRecordRecordRepository;
            _fontDownloadRequestRepository = fontDownloadRequestRepository;
            _userSyncedAssetsRepository = userSyncedAssetsRepository;
            _fontMetaDataRepository = fontMetaDataRepository;
            _documentFontsDataRepository = documentFontsDataRepository;
            _sessionRepository = sessionRepository;
            _fontCleanUpProgressRepository = fontCleanUpProgressRepository;
            _userTempActivationRecordRepository = userTempActivationRecordRepository;
            _syncProgressRepository = syncProgressRepository;
            _offlineFontRecordRepository = offlineFontRecordRepository;
            _offlineStateRepository = offlineStateRepository;
            _installedFontsMetaDataRepository = installedFontsMetaDataRepository;
            _fontSyncUnsyncRequestsRepository = fontSyncUnsyncRequestsRepository;
            _activeFontConflictsRepository = activeFontConflictsRepository;
            _fontConflictResolutionAttemptRepository = fontConflictResolutionAttemptRepository;
            _userFontPreferenceRepository = userFontPreferenceRepository;
            _fontBridgeConfigRepository = fontBridgeConfigRepository;
            _auditRequestRepository = auditRequestRepository;
            _fontVaultItemRepository = fontVaultItemRepository;

            // Akka's ReceiveActor tries handlers in registration order, so these lifecycle
            // messages are matched before any entity or specialized handler.
            Receive<DestroyDb>(HandleDestroy);
            // Migration and initialization are asynchronous and go straight to
            // ExecuteWithRetryAsync; ReceiveAsync keeps the actor from taking the next message
            // until the returned task completes.
            ReceiveAsync<RunMigration>(msg => ExecuteWithRetryAsync(HandleRunMigration, msg));
            ReceiveAsync<InitializeDb>(msg => ExecuteWithRetryAsync(HandleInit, msg));

            // Each repository is paired with a name string for the base class's generic entity
            // handlers. They are registered before the specialized groups, so if both handled the
            // same message type, the entity handler would be the one to run.
            RegisterEntityHandlers(userDetailsRepository, "UserDetailsUnified");
            RegisterEntityHandlers(fontActivationRequestsRepository, "FontActivationRequestsUnified");
            RegisterEntityHandlers(fontActivationRecordRepository, "FontActivationRecordUnified");
            RegisterEntityHandlers(fontCacheRecordRecordRepository, "FontCacheRecordUnified");
            RegisterEntityHandlers(fontDownloadRequestRepository, "FontDownloadRequestUnified");
            RegisterEntityHandlers(userSyncedAssetsRepository, "UserSyncedAssetsUnified");
            RegisterEntityHandlers(fontMetaDataRepository, "FontMetaDataUnified");
            RegisterEntityHandlers(documentFontsDataRepository, "DocumentFontsDataUnified");
            RegisterEntityHandlers(fontCleanUpProgressRepository, "FontCleanUpProgressUnified");
            RegisterEntityHandlers(userTempActivationRecordRepository, "UserTempActivationRecordUnified");
            RegisterEntityHandlers(syncProgressRepository, "SyncProgressUnified");
            RegisterEntityHandlers(offlineFontRecordRepository, "OfflineFontRecordUnified");
            RegisterEntityHandlers(installedFontsMetaDataRepository, "InstalledFontsMetaDataUnified");
            RegisterEntityHandlers(fontSyncUnsyncRequestsRepository, "FontSyncUnsyncRequestUnified");
            RegisterEntityHandlers(activeFontConflictsRepository, "ActiveFontConflictsUnified");
            RegisterEntityHandlers(fontConflictResolutionAttemptRepository, "FontConflictResolutionAttemptUnified");
            RegisterEntityHandlers(userFontPreferenceRepository, "UserFontPreferenceUnified");
            RegisterEntityHandlers(auditRequestRepository, "AuditRequestUnified");
            RegisterEntityHandlers(fontVaultItemRepository, "FontVaultItemUnified");
            // The specialized handler groups are registered in a fixed order; since each group
            // handles different message types in this file, their order does not change which
            // handler runs.
            RegisterFontCacheRequestsHandlers();
            RegisterFontDownloadRequestHandlers();
            RegisterFontActivationRequestsHandlers();
            RegisterFontActivationRecordHandlers();
            RegisterUserSyncedAssetsHandlers();
            RegisterFontMetaDataHandlers();
            RegisterDocumentFontsDataHandlers();
            RegisterSessionHandlers();
            RegisterFontCleanUpProgressHandlers();
            RegisterUserTempActivationRecordHandlers();
            RegisterSyncProgressHandlers();
            RegisterOfflineFontRecordHandlers();
            RegisterOfflineStateHandlers();
            RegisterInstalledFontsMetaDataHandlers();
            RegisterFontSyncUnsyncRequestsHandlers();
            RegisterFontConflictHandlers();
            RegisterFontBridgeConfigHandlers();
            RegisterAuditRequestHandlers();
            RegisterFontVaultItemHandlers();

            // Catch-all for any message whose type matched none of the handlers above, passed to
            // HandleAnyUnknown. It must stay the last registration, or it would take messages away
            // from handlers registered after it.
            ReceiveAny(HandleAnyUnknown);
        }

        /// <summary>
        /// Runs a handler, replies with its response, and at most once resets the database and runs
        /// the handler again. For example, if the first response carries a DbInvalidDataException
        /// and ResetAsync succeeds, the handler runs a second time and that second response is sent
        /// whether or not it also failed.
        /// </summary>
        private async Task ExecuteWithRetryAsync(
            Func<Task<IDbResponseMessage>> action, IDbRequestMessage request)
        {
            // The reply target is resolved once, up front, preferring the request's ReplyTo over
            // the sender, and the same target receives the reply on both paths below.
            var replyTo = request.ReplyTo ?? Sender;

            // Handlers return their failures inside the response, so an exception thrown out of
            // the action itself is not caught here and propagates to the caller.
            var responseMessage = await action();

            // Every failed first attempt is logged here with the delegate's method name and the
            // request type, even when a reset follows.
            if (responseMessage.Exception != null)
                Logger.Error(responseMessage.Exception, "Error executing {Action} for {Request}",
                    action.Method.Name, request.GetType().Name);

            // A reset is considered only for a failed response whose exception ShouldReset
            // accepts; a successful response skips this, and the reply below is sent at once.
            var shouldReset = responseMessage.Exception != null && ShouldReset(responseMessage.Exception);

            // Attempt to reset the database only when required
            if (shouldReset) shouldReset = await TryResetDatabase();

            // Only send a response
            // - If we shouldn't attempt to reset the database
            // - If resetting has failed (no need to ask for requests until database has been reset)
            if (!shouldReset)
            {
                // Reached on success, on a failure that does not qualify for a reset, or when the
                // reset itself failed; in each case the first response is the one sent.
                replyTo.Tell(responseMessage);
                return;
            }

            // Evaluate the action again if the database was successfully reset
            // Return the new action evaluation as the response
            responseMessage = await action();
            // The result of the second run is sent without another reset check, which limits the
            // reset cycle to one per request.
            replyTo.Tell(responseMessage);
        }


        /// <summary>
        ///     Execute a reply action with resets the database if a transient error is caught.
        ///     This method should be called  by all incoming database requests.
        /// </summary>
        /// <param name="action">Action that is being executed by the method</param>
        /// <param name="request">Request for the action being executed</param>
        protected override void ExecuteWithRetry(Func<IDbResponseMessage> action, IDbRequestMessage request)
        {
            // Wraps the synchronous handler so it runs inside the async path, then blocks until
            // that path completes, including any reset and second run. The actor processes no
            // other message meanwhile. GetResult rethrows a failure directly rather than wrapped
            // in an AggregateException.
            ExecuteWithRetryAsync(() => Task.FromResult(action.Invoke()), request).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Handled directly, not through ExecuteWithRetry, so destroying the actor never triggers a
        /// database reset.
        /// </summary>
        private void HandleDestroy(DestroyDb msg)
        {
            // The reply target is recorded before stopping, since the stop takes effect after this
            // handler returns and no later message can supply it.
            SetDestroyReplyTo(msg.ReplyTo ?? Sender);
            Context.Stop(Self);
        }

        /// <summary>
        /// Setup runs before migration, so a setup exception skips migration. A failure is returned
        /// with the unified DbId, and if ShouldReset accepts it, the whole initialization runs
        /// again after the reset.
        /// </summary>
        private async Task<IDbResponseMessage> HandleInit()
        {
            try
            {
                await _unifiedDbSetup.SetupAsync();
                await _unifiedDbSetup.MigrateAsync();
                return new InitializeDbResponse(DbId.UnifiedDb);
            }
            catch (Exception ex)
            {
                return new InitializeDbResponse(DbId.UnifiedDb, ex);
            }
        }


        /// <summary>
        /// Runs only the migration step, without setup, and passes its result on in the response
        /// together with the unified DbId.
        /// </summary>
        private async Task<IDbResponseMessage> HandleRunMigration()
        {
            try
            {
                var result = await _unifiedDbSetup.MigrateAsync();
                return new RunMigrationResponse(DbId.UnifiedDb, result);
            }
            catch (Exception ex)
            {
                return new RunMigrationResponse(DbId.UnifiedDb, ex);
            }
        }
        /// <summary>
        /// Reports whether ResetAsync finished without throwing. A false result makes
        /// ExecuteWithRetryAsync send the original failed response, and the reset error is logged
        /// here as well.
        /// </summary>
        private async Task<bool> TryResetDatabase()
        {
            try
            {
                await _unifiedDbSetup.ResetAsync();
                return true;
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Failed to reset the Unified database.");
                return false;
            }
        }

        /// <summary>
        /// Decides which failures justify resetting the database: a DbInvalidDataException always
        /// does, and a DbInitializationParamsInvalidException does only when its parameter is the
        /// encryption key. Every other exception type returns false.
        /// </summary>
        private static bool ShouldReset(Exception ex)
        {
            // The parameter name is compared ignoring case: "EncryptionKey" or "ENCRYPTIONKEY"
            // returns true, while the same exception type naming any other parameter returns
            // false.
            return ex is DbInitializationParamsInvalidException invalidParams
                ? invalidParams.ParamName.Equals("encryptionkey", StringComparison.OrdinalIgnoreCase)
                : ex is DbInvalidDataException;
        }
        #endregion
    }
}
