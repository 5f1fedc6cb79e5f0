/*
 * Serves all local database reads and writes as one Akka actor: each request message is routed to
 * a handler that calls one of five injected repositories and replies to the sender. Every reply is
 * a response message holding either the result or the caught exception, so callers get an answer
 * even when the repository throws. One exception is the token-delete handler, which replies in
 * neither case. Asset handlers also carry the job-state cycle: they pick records for processing,
 * mark them PROCESSING or PROCESSED, and merge remote data or state changes into stored records.
 * Realm file-access, file-not-found and in-use errors stop the actor once the error reply has been
 * sent.
 */
using Akka.Actor;
using Akka.Event;
using Akka.DependencyInjection;
using Quanero.Actor.Message.RequestMessage.DbActor;
using Quanero.Database.Actor.Helper;
using Quanero.Database.Actor.Message;
using Quanero.Database.Actor.Message.Request.Asset;
using Quanero.Database.Actor.Message.Response.Asset;
using Quanero.Database.Enums;
using Quanero.Database.Interface;
using Quanero.Database.RealmModel;
using Quanero.Sharable;
using Quanero.Sharable.Common.DataModal;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.DatabaseActor.Asset;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.DatabaseActor.AutheticationAndUserDetail;
using System.Collections.Immutable;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.DatabaseActor.Authentication;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.DatabaseActor.InstalledFont;
using Quanero.Sharable.Common.ActorMessage.ResponseMessage.DatabaseActor.Asset;
using Quanero.Sharable.Common.ActorMessage.ResponseMessage.DatabaseActor.Authentication;
using Quanero.Sharable.Common.ActorMessage.ResponseMessage.DatabaseActor.AuthenticationAndUserDetail;
using Quanero.Sharable.Common.ActorMessage.ResponseMessage.DatabaseActor.InstalledFonts;
using Quanero.Sharable.Common.DataModal.Database;
using Quanero.Sharable.Common.Enums;
using Quanero.Sharable.Common.Enums.Database;
using Realms.Exceptions;

namespace Quanero.Database.Actor
{
    /// <summary>
    /// An Akka actor handles one message at a time, so the repository calls made by these handlers
    /// never run concurrently for the same actor instance.
    /// </summary>
    public class CrudDbActor : ReceiveActor
    {
        /// <summary>
        /// Repository for font asset records (AssetDetails / AssetDetailsRealm); most of the
        /// handlers below go through it.
        /// </summary>
        private readonly IAssetsRepository assetsRepository;
        private readonly IRepository<AuthenticationDetail> authenticationRepository;
        private readonly IRepository<UserDetail> userRepository;
        private readonly IRepository<TokenDetail> tokenRepository;
        private readonly IInstalledFontInfoRepository installedFontInfoRepository;
        /// <summary>
        /// The logger comes from Context in a field initializer, so it is valid only while the
        /// actor is being created inside an actor system, as it is when built through GetProps.
        /// </summary>
        private readonly ILoggingAdapter logger = Context.GetLogger();
        /// <summary>
        /// All five repositories are constructor-injected, and the handlers are registered here
        /// because a ReceiveActor needs its Receive calls to happen during construction.
        /// </summary>
        public CrudDbActor(IRepository<AuthenticationDetail> authenticationRepository,
                               IRepository<UserDetail> userRepository,
                               IRepository<TokenDetail> tokenRepository,
                               IAssetsRepository assetsRepository,
                               IInstalledFontInfoRepository installedFontInfoRepository)
        {
            // The fields are assigned before AddMessageHandlers runs, so every handler lambda sees
            // the injected repositories.
            this.authenticationRepository = authenticationRepository;
            this.userRepository = userRepository;
            this.tokenRepository = tokenRepository;
            this.assetsRepository = assetsRepository;
            this.installedFontInfoRepository = installedFontInfoRepository;
            AddMessageHandlers();
        }

        #region public method
        /// <summary>
        /// Builds Props through Akka.DependencyInjection, so the constructor arguments come from
        /// the service provider registered with this ActorSystem rather than being passed by the
        /// caller.
        /// </summary>
        public static Props GetProps(ActorSystem actorSystem) => DependencyResolver.For(actorSystem).Props<CrudDbActor>();

        #endregion

        #region private method

        /// <summary>
        /// Maps each request message type to its handler; a message type with no Receive here goes
        /// unhandled and gets no reply.
        /// </summary>
        private void AddMessageHandlers()
        {
            Receive<Database.Actor.Message.InitializeCrudDB>(HandleInitializeCrudDB);
            Receive<FindUserMessage>(HandleFindUserMessage);
            Receive<FindAuthenticationMessage>(HandleFindAuthenticationMessage);
            Receive<DeleteUserMessage>(HandleDeleteUserMessage);
            Receive<DeleteAuthenticationMessage>(HandleDeleteAuthenticationMessage);
            Receive<FindOnlyActiveAuthenticationAndUserDetailRequest>(HandleFindOnlyActiveAuthenticationAndUserDetailRequest);
            Receive<FindAllUserMessage>(HandleFindAllUserMessage);
            Receive<FindAllAuthenticationMessage>(HandleFindAllAuthenticationMessage);
            Receive<InsertUserMessage>(HandleInsertUserMessage);
            Receive<InsertAuthenticationMessage>(HandleInsertAuthenticationMessage);
            Receive<InsertTokenMessage>(HandleInsertTokenMessage);
            Receive<DeleteTokenMessage>(HandleDeleteTokenMessage);
            Receive<FindTokenMessage>(HandleFindTokenMessage);
            // The asset write messages below merge remote data (upsert), overwrite state fields,
            // or replace remote metadata, each through a read-modify-upsert cycle in its handler.
            Receive<UpsertAssetsDetails>(HandleUpsertAssetDetails);
            Receive<FindAssetsWithGivenLocalAndRemoteStates>(HandleFindAssetsWithGivenStates);
            Receive<UpdateAssetsStateData>(HandleUpdateAssetsData);
            Receive<UpdateProcessedAssetsStateData>(HandleUpdateProcessedAssetsData);
            Receive<UpdateAssetRemoteMetaData>(HandleUpdateAssetsMetaData);
            Receive<FindAssetsWithGivenIds>(HandleFindAssetsWithGivenIds);
            Receive<FindLatestModifiedAssetAtServer>(HandleFindLatestModifiedAssetAtServer);
            Receive<FindAssetList>(HandleFindAssetList);
            Receive<FindAllAssetList>(HandleFindAllAssetList);
            // These job-state messages reset failed jobs, pick batches for processing or retry,
            // and repair job states through the assets repository.
            Receive<ResetFailedFontsJobState>(HandleResetFailedFontsJobState);
            Receive<GetRecordForProcessing>(HandleGetRecordForProcessing);
            Receive<GetErrorRecordForProcessing>(HandleGetErrorRecordForProcessing);
            Receive<CorrectJobStateRequest>(HandleCorrectedJobState);
            Receive<DeleteAllAssetRequest>(HandleDeleteAllAssetRequest);
            Receive<GetSyncedAssetIds>(HandleSyncedAssetIds);
            Receive<RequestImportedFonts>(HandleRequestImportedFonts);
            Receive<GetSyncedAssetIds>(HandleSyncedAssetIds);
            Receive<GetActiveAssetIds>(HandleGetActiveAssetIds);
            Receive<RequestProcessedAssets>(HandleRequestProcessedAssets);
            Receive<FindActivatedAssetsByPsNames>(HandleFindActivatedAssetsByPsNames);
            Receive<FindActivatedFontsWithDuplicatePsNames>(HandleFindActivatedFontsWithDuplicatePsNames);
            // From here on the messages go to the installed-font repository, which is kept apart
            // from the asset records.
            Receive<FindInstalledFontsByIds>(HandleFindInstalledFontByIds);
            Receive<FindInstalledFonts>(HandleFindInstalledFonts);
            Receive<UpsertInstalledFonts>(HandleUpsertInstalledFonts);
            Receive<FindAllInstalledFonts>(HandleFindAllInstalledFonts);
            Receive<FindAllActiveLocalFonts>(HandleFindAllActiveLocalFonts);
            Receive<DeleteInstalledFontsByPaths>(HandleDeleteInstalledFontsByPaths);
            Receive<FindAllObleZo>(HandleFindAllObleZo);
        }

        /// <summary>
        /// Pages through processed assets by the cursor and page size in the request. On failure it
        /// logs and replies with the exception but does not call HandleException, so a Realm file
        /// error on this path leaves the actor running.
        /// </summary>
        private void HandleRequestProcessedAssets(RequestProcessedAssets requestProcessedAssets)
        {
            try
            {
                var assetDetails = assetsRepository.GetProcessedAssets(requestProcessedAssets.Cursor, requestProcessedAssets.PageSize);
                Sender.Tell(new ResponseProcessedAssets(assetDetails));
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Error while getting processed assets");
                Sender.Tell(new ResponseProcessedAssets(ex));
            }
        }

        private void HandleFindActivatedAssetsByPsNames(FindActivatedAssetsByPsNames request)
        {
            // Count() enumerates the requested names only for this log line; the names are then
            // passed unchanged to the repository.
            logger.Info($"[CrudDbActor:HandleFindActivatedAssetsByPsNames] Finding activated assets by {request.PsNames.Count()} PostScript names");
            
            try
            {
                // The result is a dictionary keyed by PostScript name whose values are lists of
                // activated assets.
                var activatedAssetsByPsNames = assetsRepository.GetActivatedRecordsByPsNames(request.PsNames);
                // Example: a result of {A: [x, y], B: [z]} logs 2 PS names and 3 total assets,
                // because Count counts keys and the Sum adds up each key's list length.
                logger.Info($"[CrudDbActor:HandleFindActivatedAssetsByPsNames] Found {activatedAssetsByPsNames.Count} PS names with activated assets, total assets: {activatedAssetsByPsNames.Sum(kvp => kvp.Value.Count)}");
                Sender.Tell(new ResponseActivatedAssetsByPsNames(activatedAssetsByPsNames));
            }
            catch (Exception ex)
            {
                logger.Error(ex, "[CrudDbActor:HandleFindActivatedAssetsByPsNames] Exception while finding activated assets by PS names");
                Sender.Tell(new ResponseActivatedAssetsByPsNames(ex));
                HandleException(ex);
            }
        }

        private void HandleFindActivatedFontsWithDuplicatePsNames(FindActivatedFontsWithDuplicatePsNames request)
        {
            logger.Info("[CrudDbActor:HandleFindActivatedFontsWithDuplicatePsNames] Finding activated fonts with duplicate PS names");
            
            try
            {
                // Takes no input; the repository decides which activated fonts share a PS name and
                // groups them by that name, the same shape as the lookup above.
                var duplicatePsNames = assetsRepository.GetActivatedFontsWithDuplicatePsNames();
                // The first number is how many PS names have duplicates, the second the total
                // fonts across those groups.
                logger.Info($"[CrudDbActor:HandleFindActivatedFontsWithDuplicatePsNames] Found {duplicatePsNames.Count} PS names with duplicates, total fonts: {duplicatePsNames.Sum(kvp => kvp.Value.Count)}");
                Sender.Tell(new ResponseActivatedFontsWithDuplicatePsNames(duplicatePsNames));
            }
            catch (Exception ex)
            {
                logger.Error(ex, "[CrudDbActor:HandleFindActivatedFontsWithDuplicatePsNames] Exception while finding fonts with duplicate PS names");
                Sender.Tell(new ResponseActivatedFontsWithDuplicatePsNames(ex));
                HandleException(ex);
            }
        }

        /// <summary>
        /// Replies with the ids of active assets; failures go through HandleException like the
        /// other handlers.
        /// </summary>
        private void HandleGetActiveAssetIds(GetActiveAssetIds ids)
        {
            try
            {
                var assetIds = assetsRepository.GetActiveAssetIds();
                Sender.Tell(new ResponseActiveAssetIds(assetIds));
            }
            catch(Exception ex) 
            {
                logger.Error(ex, "Error while getting synced asset ids");
                Sender.Tell(new ResponseActiveAssetIds(ex));
                HandleException(ex);
            }
        }

        private void HandleRequestImportedFonts(RequestImportedFonts request)
        {
            try
            {
                // An asset without FontMetaData gives null from ?. and null == true is false, so
                // only records with metadata flagged as private are returned. The list is sorted
                // by font id ascending, with 0 passed as both page size and page number to the
                // repository.
                var assets = assetsRepository.FindWithQuery(
                    data => data.FontMetaData?.IsPrivateFont == true,
                    0,
                    0,
                    StaticHelper.GetAssetSortOptions(ASSET_SORT_FIELDS.FONT_ID, SORT_ORDER.ASCENDING)
                );
                
                Sender.Tell(new ResponseImportedFonts(assets.AssetDetails));
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Exception while finding private Assets");
                Sender.Tell(new ResponseImportedFonts(ex));
                HandleException(ex);
            }
        }

        /// <summary>
        /// Removes every asset record and replies with an empty success response; the reply is only
        /// sent after DeleteAll returns without throwing.
        /// </summary>
        private void HandleDeleteAllAssetRequest(DeleteAllAssetRequest request)
        {
            try
            {
                assetsRepository.DeleteAll();
                Sender.Tell(new DeleteAllAssetResponse());
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Error while deleting all asset record");
                Sender.Tell(new DeleteAllAssetResponse(ex));
                HandleException(ex);
            }
        }

        /// <summary>
        /// Replies with the ids of synced assets.
        /// </summary>
        private void HandleSyncedAssetIds(GetSyncedAssetIds x)
        {
            try
            {
                var assetIds = assetsRepository.GetSyncedAssetIds();
                Sender.Tell(new ResponseSyncedAssetIds(assetIds));
            }
            catch(Exception ex) 
            {
                logger.Error(ex, "Error while getting synced asset ids");
                Sender.Tell(new ResponseSyncedAssetIds(ex));
                HandleException(ex);
            }
        }

        /// <summary>
        /// The repository repairs job states left behind by earlier runs; the caller only gets a
        /// success or exception reply, not the records changed.
        /// </summary>
        private void HandleCorrectedJobState(CorrectJobStateRequest state)
        {
            try
            {
                assetsRepository.CorrectJobState();
                Sender.Tell(new CorrectJobStateResponse());
            }
            catch (Exception ex) 
            {
                logger.Error(ex, "Error while correcting previously stucked job states");
                Sender.Tell(new CorrectJobStateResponse(ex));
                HandleException(ex);
            }
        }

        /// <summary>
        /// Picks up to TotalRecord failed assets of this user that StaticHelper.GetErrorAssetRecord
        /// accepts under MaxRetryCount, oldest local change first, so retries go back through the
        /// oldest errors first.
        /// </summary>
        private void HandleGetErrorRecordForProcessing(GetErrorRecordForProcessing processing)
        {
            try
            {
                bool isUpdated = false;
                // Page number 1 with page size TotalRecord means only the first TotalRecord
                // matches are returned.
                var errorAssetRecords = assetsRepository.FindWithQuery(
                    (asset) => StaticHelper.GetErrorAssetRecord(asset, processing.GlobalUserId, processing.MaxRetryCount),
                    processing.TotalRecord,
                    1,
                    StaticHelper.GetAssetSortOptions(ASSET_SORT_FIELDS.LOCAL_MODIFIED_AT, SORT_ORDER.ASCENDING)
                );

                // Job states are rewritten only when the request asks for it and something
                // matched; otherwise isUpdated stays false and the records are only read.
                if(processing.UpdateJobState && errorAssetRecords.AssetDetails.Any())
                {
                    // Each picked record is set to PROCESSED with a null error message before
                    // being upserted back.
                    var updatedErroredAssetRecords = errorAssetRecords.AssetDetails.Select
                        (
                            (asset) => asset.UpdateJobStates(ASSET_JOB_STATE.PROCESSED.ToString(), null)
                        ).ToList();
               
                    isUpdated = assetsRepository.Upsert(updatedErroredAssetRecords);
                }
                // The reply carries the list from the query together with whether the upsert
                // succeeded, so the caller can tell a read-only pick from a claimed batch.
                Sender.Tell(new ResponseErroredProcessingAssets(errorAssetRecords.AssetDetails.ToList(), isUpdated));
            }
            catch(Exception ex) 
            {
                logger.Error(ex, "[HandleGetErrorRecordForProcessing] Exception while finding the latest timestamp");
                Sender.Tell(new ResponseErroredProcessingAssets(ex));
                HandleException(ex);
            }
        }

        /// <summary>
        /// Picks up to TotalRecord assets that pass StaticHelper.ProcessingRecordFilter for this
        /// user, newest local change first (descending), and can claim them by marking them
        /// PROCESSING.
        /// </summary>
        private void HandleGetRecordForProcessing(GetRecordForProcessing processing)
        {
            try
            {
                bool isUpdated = false;
                var assets = assetsRepository.FindWithQuery(
                    (asset) => StaticHelper.ProcessingRecordFilter(asset,processing.GlobalUserId),
                    processing.TotalRecord,
                    1,
                    StaticHelper.GetAssetSortOptions(ASSET_SORT_FIELDS.LOCAL_MODIFIED_AT, SORT_ORDER.DESCENDING)
                );

                // Same guard as the error path: with UpdateJobState off or no match, nothing is
                // written and isUpdated is false.
                if (processing.UpdateJobState && assets.AssetDetails.Any())
                {
                    // Each record is set to PROCESSING with an empty error string, then all are
                    // written in one Upsert call.
                    var updatedAssetList = assets.AssetDetails.Select
                        (
                            (asset)=> asset.UpdateJobStates(ASSET_JOB_STATE.PROCESSING.ToString(), string.Empty)
                        ).ToList();

                    isUpdated = assetsRepository.Upsert(updatedAssetList);
                }
                Sender.Tell(new ResponseProcessingAssets(assets.AssetDetails.ToList(), isUpdated));
            }
            catch(Exception ex) 
            {
                logger.Error(ex, "[HandleGetRecordForProcessing] Exception while finding the latest timestamp");
                Sender.Tell(new ResponseProcessingAssets(ex));
                HandleException(ex);
            }
        }

        /// <summary>
        /// Passes the request's RetryCount to the repository, which decides which failed fonts get
        /// their job state reset.
        /// </summary>
        private void HandleResetFailedFontsJobState(ResetFailedFontsJobState request)
        {
            try
            {
                logger.Info("Correcting the failed font job state");
                assetsRepository.CorrectFailedFontsJobState(request.RetryCount);
                Sender.Tell(new ResponseResetFailedFontsJobState());
            }
            catch (Exception ex)
            {
                logger.Error(ex, "[HandleResetFailedFontsJobState] Exception while correcting the failed font job state");
                Sender.Tell(new ResponseResetFailedFontsJobState(ex));
                HandleException(ex);
            }
        }

        private void HandleFindLatestModifiedAssetAtServer(FindLatestModifiedAssetAtServer msg)
        {
            logger.Info("Finding Latest Modified Asset at server");
            try 
            {
                // Page size 1, page 1, sorted by server modification time descending, so at most
                // the single most recently server-modified asset of this user comes back.
                var assetDetails = assetsRepository.FindWithQuery(
                    (asset) => asset.UserId == msg.GlobalUserId,
                    1,
                    1,
                    StaticHelper.GetAssetSortOptions(ASSET_SORT_FIELDS.SERVER_MODIFIED_AT, SORT_ORDER.DESCENDING)
                );
                // FirstOrDefault gives null when the user has no assets, and that null is sent in
                // the reply.
                var assetDetail = assetDetails.AssetDetails.FirstOrDefault();
                Sender.Tell(new ResponseLatestModifiedAssetAtServer(assetDetail));
            }
            catch(Exception ex)
            {
                logger.Error(ex, "Exception while finding the latest timestamp");
                Sender.Tell(new ResponseLatestModifiedAssetAtServer(ex));
                HandleException(ex);
            }
        }
        /// <summary>
        /// Shared by both asset-list handlers: it runs the given filter with the caller's paging,
        /// sorts by font id ascending, and replies with the page plus page number, total count and
        /// whether another page exists.
        /// </summary>
        private void FindAssetListHandler(Func<AssetDetailsRealm, bool> filter, int pageSize, int pageNo)
        {
            try
            {
                var assetDetails = assetsRepository.FindWithQuery(
                    filter,
                    pageSize,
                    pageNo,
                    StaticHelper.GetAssetSortOptions(ASSET_SORT_FIELDS.FONT_ID, SORT_ORDER.ASCENDING)
                );
                Sender.Tell(new ResponseAssetList(assetDetails.AssetDetails, assetDetails.PageNo, assetDetails.TotalCount, assetDetails.IsNextPageAvailable));
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Exception while finding the Assets");
                Sender.Tell(new ResponseAssetList(ex));
                HandleException(ex);
            }
        }
        /// <summary>
        /// Lists every asset of the user without further filtering.
        /// </summary>
        private void HandleFindAllAssetList(FindAllAssetList msg)
        {
            logger.Info("Finding All Asset List");
            FindAssetListHandler(
                    data => data.UserId == msg.GlobalUserId,
                    msg.PageSize,
                    msg.PageNo
                );
        }
        /// <summary>
        /// Like HandleFindAllAssetList but keeps only assets that have both family and font
        /// metadata and whose local state is not BadAsset.
        /// </summary>
        private void HandleFindAssetList(FindAssetList msg)
        {
            logger.Info("Finding Asset List");
            // Local states are stored as enum names, so the excluded state is compared as its
            // ToString() value.
            var invalidLocalStates = new List<string> { ASSET_LOCAL_STATE.BadAsset.ToString() };

            FindAssetListHandler(
                    data =>
                        data.FamilyMetaData != null && data.FontMetaData != null &&
                        data.UserId == msg.GlobalUserId &&
                        !invalidLocalStates.Contains(data.LocalState),
                        msg.PageSize,
                        msg.PageNo
                );
        }

        private void HandleFindAssetsWithGivenIds(FindAssetsWithGivenIds msg)
        {
            logger.Info("Finding AssetDetails With Given Ids");
            try
            {
                // Assets are fetched in one call, and each requested id is then matched against
                // that list.
                var listOfAssetDeails = assetsRepository.FindByIds(msg.FontIds.ToList());
                // The reply has one key per requested id, and ids not found map to null. Example:
                // ids [a, b] with only a stored give {a: assetA, b: null}. A repeated id in
                // FontIds makes ToDictionary throw, which ends in the error reply.
                var objectsWithRequestedIds = msg.FontIds.ToDictionary(
                    id => id,
                    id => listOfAssetDeails.FirstOrDefault(asset => asset.Id == id)
                    );
                Sender.Tell(new ResponseAssetDetailsWithGivenIds(objectsWithRequestedIds.ToImmutableDictionary()));
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Exception while getting assets data with given ids");
                Sender.Tell(new ResponseAssetDetailsWithGivenIds(ex));
                HandleException(ex);
            }
        }

        /// <summary>
        /// Merges incoming assets with stored ones: new ids are stored as received, while known ids
        /// keep their local record updated by UpdateRemoteData with the received remote data.
        /// </summary>
        private void HandleUpsertAssetDetails(UpsertAssetsDetails msg)
        {
            logger.Info("Upserting asset details");
            try
            {
                var assetIds = msg.AssetList.Select(x => x.Id).ToList();
                var localDbFonts = assetsRepository.FindByIds(assetIds);
                // The stored records are indexed by id so each incoming asset is matched in one
                // lookup rather than by scanning the list.
                var localDbFontsMap = localDbFonts.ToDictionary(x => x.Id, x => x);
                IList<AssetDetails> newAssetsDetails = new List<AssetDetails>();
                foreach (var receivedFont in msg.AssetList)
                {
                    // GetValueOrDefault gives null for an id not in the database, which selects
                    // the insert branch.
                    var localFont = localDbFontsMap.GetValueOrDefault(receivedFont.Id);
                    if (localFont == null)
                    {
                        newAssetsDetails.Add(receivedFont);
                    }
                    else
                    {
                        // For a known id the stored record is the base, so what UpdateRemoteData
                        // leaves unchanged keeps its local value.
                        var updatedFont = localFont.UpdateRemoteData(receivedFont);
                        newAssetsDetails.Add(updatedFont);
                    }
                }

                // All new and merged records are written in one Upsert; the reply carries no data,
                // only success or the exception.
                assetsRepository.Upsert(newAssetsDetails);
                Sender.Tell(new ResponseUpsertAssetDetails());
            }
            catch(Exception ex)
            {
                logger.Error(ex, "Exception while upserting assets details");
                Sender.Tell(new ResponseUpsertAssetDetails(ex));
                HandleException(ex);
            }
        }
        private void HandleFindAssetsWithGivenStates(FindAssetsWithGivenLocalAndRemoteStates msg)
        {
            logger.Info($"Finding Assets With States LocalState: {msg.LocalStates} RemoteStates: {msg.RemoteStates}");
            try
            {
                // Requested enum states are turned into string sets because records store their
                // states as strings. An empty list gives an empty set, which matches no asset.
                var enumToStringLocalStateSet = new HashSet<string>(msg.LocalStates.Select(state => state.ToString()));
                var enumToStringRemoteStateSet = new HashSet<string>(msg.RemoteStates.Select(state => state.ToString()));

                // An asset must match both its local and remote state. Results are newest local
                // change first, limited to msg.Limit on page 1.
                var requiredAssets = assetsRepository.FindWithQuery(
                        (data) =>
                                (enumToStringLocalStateSet?.Contains(data.LocalState) ?? true) &&
                                (enumToStringRemoteStateSet?.Contains(data.RemoteState) ?? true),
                        msg.Limit,
                        1,
                    StaticHelper.GetAssetSortOptions(ASSET_SORT_FIELDS.LOCAL_MODIFIED_AT, SORT_ORDER.DESCENDING)
                    );

                Sender.Tell(new ResponseFindAssetsWithGivenLocalAndRemoteStates(requiredAssets.AssetDetails.ToImmutableList()));
            }
            catch(Exception ex)
            {
                logger.Error(ex, "Error while finding assets with given states");
                Sender.Tell(new ResponseFindAssetsWithGivenLocalAndRemoteStates(ex));
                HandleException(ex);
            }
        }

        /// <summary>
        /// Overwrites state data for every listed asset found in the database, with no job-state
        /// condition.
        /// </summary>
        private void HandleUpdateAssetsData(UpdateAssetsStateData msg) 
        {
            HandleUpdateAssetsData(msg.Assets, (asset) => true);
        }

        /// <summary>
        /// Shared update path: loads the listed assets, keeps those passing shouldProcessAsset, and
        /// rebuilds each from stored values overlaid with the non-null payload fields.
        /// </summary>
        private void HandleUpdateAssetsData(IImmutableList<UpdateAssetData> assets, Func<AssetDetails, bool> shouldProcessAsset)
        {
            try
            {
                var assetIds = assets.Select(x => x.FontId).ToList();
                logger.Info("Updating Assets State Data for fontIds " + string.Join(",", assetIds));
                // Listed ids that are not stored are skipped. Example: ids [a, b] with only a
                // stored update only a, and the update still succeeds.
                var requiredAssets = assetsRepository.FindByIds(assetIds).Where(shouldProcessAsset);
                // When nothing is left after the filter, the thrown exception is caught below and
                // sent back as the error reply, so an empty match never counts as success.
                if (!requiredAssets.Any())
                {
                    throw new Exception("There is no entry added with asset ids " + string.Join(",", assetIds));
                }

                var updatedAssets = new List<AssetDetails>();
                foreach (var asset in requiredAssets)
                {
                    // If the payload lists the same FontId twice, only the first entry is used.
                    var assetFromPayload = assets.FirstOrDefault(x => x.FontId == asset.Id);
                    // Each field falls back to the stored value when the payload's is null, so a
                    // payload that sets only LocalState keeps every other field as stored.
                    var localState = assetFromPayload?.LocalState?.ToString() ?? asset.LocalState;
                    var remoteState = assetFromPayload?.RemoteState?.ToString() ?? asset.RemoteState;
                    var downloadPath = assetFromPayload?.DownloadPath ?? asset.DownloadPath;
                    var activationPath = assetFromPayload?.ActivationPath ?? asset.ActivationPath;
                    var jobState = assetFromPayload?.JobState?.ToString() ?? asset.JobState;
                    // The error message falls back first to the stored one and then to an empty
                    // string, so the rebuilt record never has a null error message.
                    var errorMessage = assetFromPayload?.ErrorMessage ?? asset.ErrorMsg ?? string.Empty;
                    // The local modified time becomes the local clock time of this update, which
                    // moves the asset up in the newest-first queries that sort on it.
                    var updatedAt = DateTime.Now;
                    var retryCount = assetFromPayload?.RetryCount ?? asset.RetryCount;
                    // Identity, checksum, family, user, server time, metadata, file name and
                    // cursor are copied unchanged; only the state, path, job, retry and error
                    // fields come from the payload.
                    var updatedAsset = new AssetDetails(asset.Id, asset.FontMd5, asset.FamilyId, asset.UserId, remoteState, localState, downloadPath, activationPath, asset.ServerModifiedAt, updatedAt, asset.FontMetaData, asset.FamilyMetaData, retryCount, jobState, asset.FileName, errorMessage, asset.Cursor);
                    updatedAssets.Add(updatedAsset);
                }
                assetsRepository.Upsert(updatedAssets);
                // The reply carries the rebuilt records, so the caller sees the values that were
                // written.
                Sender.Tell(new ResponseUpdateAssetStateData(updatedAssets));
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Error while updating asset data");
                Sender.Tell(new ResponseUpdateAssetStateData(ex));
                HandleException(ex);
            }
        }

        /// <summary>
        /// Reuses the shared update but only for assets whose stored job state is PROCESSED; if
        /// none of the listed assets is in that state, the caller gets the no-entry error.
        /// </summary>
        private void HandleUpdateProcessedAssetsData(UpdateProcessedAssetsStateData msg)
        {
            HandleUpdateAssetsData(msg.Assets, (asset) => asset.JobState == ASSET_JOB_STATE.PROCESSED.ToString());
        }

        /// <summary>
        /// Replaces remote metadata on stored assets: checksum, file name and family id keep the
        /// stored value when the payload's is null or empty, while font and family metadata are
        /// taken from the payload as given.
        /// </summary>
        private void HandleUpdateAssetsMetaData(UpdateAssetRemoteMetaData msg)
        {
            try
            {
                var requestedFontIds = msg.Assets.Select(x => x.Id).ToList();
                // ToDictionary throws if the payload repeats an id, which leads to the error reply
                // before anything is written.
                var requestedFontsMap = msg.Assets.ToDictionary(x => x.Id, x => x);
                logger.Info("Updating Assets State Data for fontIds " + string.Join(",", requestedFontIds));
                // Ids not stored are skipped, but if none are stored the exception below becomes
                // the error reply.
                var requiredAssets = assetsRepository.FindByIds(requestedFontIds);
                if (!requiredAssets.Any())
                {
                    throw new Exception("There is no entry added with asset ids " + string.Join(",", requestedFontIds));
                }

                var updatedAssets = new List<AssetDetails>();
                foreach (var asset in requiredAssets)
                {
                    // Each stored asset is matched to its payload entry by id through the map
                    // built above.
                    var metaData = requestedFontsMap[asset.Id];
                    var fontMd5 = string.IsNullOrEmpty(metaData.FontMd5) ? asset.FontMd5 : metaData.FontMd5;
                    var fileName = string.IsNullOrEmpty(metaData.FileName) ? asset.FileName : metaData.FileName;
                    var familyId = string.IsNullOrEmpty(metaData.FamilyId) ? asset.FamilyId : metaData.FamilyId;
                    var familyMetaData = metaData.FamilyMetaData;
                    var fontMetaData = metaData.FontMetaData;
                    // The local modified time is reset to the local clock time of this update, as
                    // in the state update path.
                    var updatedAt = DateTime.Now;
                    var updatedAsset = asset.UpdateMetaData(fontMd5, fileName, familyId, fontMetaData, familyMetaData, updatedAt);
                    updatedAssets.Add(updatedAsset);
                }
                assetsRepository.Upsert(updatedAssets);
                Sender.Tell(new ResponseUpdateAssetMetaData(updatedAssets));
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Error while updating asset meta data");
                Sender.Tell(new ResponseUpdateAssetMetaData(ex));
                HandleException(ex);
            }
        }
        /// <summary>
        /// Returns the first active authentication record together with its user; if either is
        /// missing the reply is the empty response rather than an error.
        /// </summary>
        private void HandleFindOnlyActiveAuthenticationAndUserDetailRequest(FindOnlyActiveAuthenticationAndUserDetailRequest request)
        {
            try
            {
                logger.Info("Received HandleFindOnlyActiveAuthenticationAndUserDetailRequest");

                // If several records are active, the first one in repository order is used.
                var authDetail = authenticationRepository.FindAll().Where(x => x.IsActive).FirstOrDefault();
                // The user lookup is skipped when there is no active authentication, so userDetail
                // is null in that case as well.
                var userDetail = authDetail is null ? null : userRepository.FindById(authDetail.GlobalUserId);

                if (authDetail is null || userDetail is null)
                {
                    Sender.Tell(new FindOnlyActiveAuthenticationAndUserDetailResponse());
                    return;
                }

                var response = new FindOnlyActiveAuthenticationAndUserDetailResponse(authDetail, userDetail);
                Sender.Tell(response);
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Error while finding active user detail");
                Sender.Tell(new FindOnlyActiveAuthenticationAndUserDetailResponse(ex));
                HandleException(ex);
            }

        }

        /// <summary>
        /// Removes every token record. Unlike the other handlers it sends no reply, on success or
        /// on failure.
        /// </summary>
        private void HandleDeleteTokenMessage(DeleteTokenMessage message)
        {
            try
            {
                logger.Info("Received HandleDeleteTokenMessage");
                tokenRepository.DeleteAll();
            }
            catch(Exception ex) 
            {
                logger.Error(ex, "Error while Deleting Token Message");
                HandleException(ex);
            }
        }

        /// <summary>
        /// Replies true without calling any repository.
        /// </summary>
        private void HandleInitializeCrudDB(Database.Actor.Message.InitializeCrudDB message)
        {
            logger.Info("Received InitializeCrudDB");
            Sender.Tell(new InitializedCrudDbResponseMessage(true));
        }

        private void HandleFindUserMessage(FindUserMessage message)
        {
            try
            {
                logger.Info("Received FindUserMessage: " + message.GlobalUserId);
                // A user that is not found is sent back as the repository returns it, not as an
                // error.
                var userDetail = userRepository.FindById(message.GlobalUserId);
                Sender.Tell(new FindUserResponseMessage(userDetail));
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Error while finding user");
                Sender.Tell(new FindUserResponseMessage(ex));
                HandleException(ex);
            }
        }

        private void HandleFindAuthenticationMessage(FindAuthenticationMessage message)
        {
            try
            {
                logger.Info("Received FindAuthenticationMessage: " + message.GlobalUserId);

                // With a GlobalUserId the record is looked up by id; with a null or empty id the
                // first active record is returned instead.
                if (!string.IsNullOrEmpty(message.GlobalUserId))
                {
                    var authDetail = authenticationRepository.FindById(message.GlobalUserId);
                    Sender.Tell(new FindAuthenticationResponseMessage(authDetail));
                    return;
                }

                // FirstOrDefault sends null when no record is active.
                var authDetail1 = authenticationRepository.FindAll().FirstOrDefault(data => data.IsActive);
                Sender.Tell(new FindAuthenticationResponseMessage(authDetail1));
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Exception while finding authentication record");
                Sender.Tell(new FindAuthenticationResponseMessage(ex));
                HandleException(ex);
            }
        }

        private void HandleDeleteUserMessage(DeleteUserMessage message)
        {
            try
            {
                logger.Info("Received DeleteUserMessage: " + message.UserDetail.GlobalUserId);
                // The repository's delete status is passed back as given, so a delete that finds
                // nothing is reported by that status rather than by an exception.
                var status = userRepository.Delete(message.UserDetail);
                Sender.Tell(new DeleteUserResponseMessage(status));
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Exception while deletng user detail");
                Sender.Tell(new DeleteUserResponseMessage(ex));
                HandleException(ex);
            }
        }
        private void HandleDeleteAuthenticationMessage(DeleteAuthenticationMessage message)
        {
            try
            {
                logger.Info("Received DeleteAuthenticationMessage: " + message.AuthenticationDetail.GlobalUserId);
                // Same pattern as the user delete: the status comes from the repository and only
                // thrown errors become an error reply.
                var status = authenticationRepository.Delete(message.AuthenticationDetail);
                Sender.Tell(new DeleteAuthenticationResponseMessage(status));
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Exception while deleting auth detail");
                Sender.Tell(new DeleteAuthenticationResponseMessage(ex));
                HandleException(ex);
            }
        }

        private void HandleFindAllUserMessage(FindAllUserMessage message)
        {
            try
            {
                logger.Info("Received FindAllUserMessage");
                // Returns the repository's full user collection unchanged.
                var allUsers = userRepository.FindAll();
                Sender.Tell(new FindAllUserResponseMessage(allUsers));
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Exception while finding all users details");
                Sender.Tell(new FindAllUserResponseMessage(ex));
                HandleException(ex);
            }
        }

        private void HandleFindAllAuthenticationMessage(FindAllAuthenticationMessage message)
        {
            try
            {
                logger.Info("Received FindAllAuthenticationMessage");
                // Returns every authentication record, active or not.
                var allLoginRecord = authenticationRepository.FindAll();
                Sender.Tell(new FindAllAuthenticationResponseMessage(allLoginRecord));
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Error while finding all authentication details");
                Sender.Tell(new FindAllAuthenticationResponseMessage(ex));
                HandleException(ex);
            }
        }

        private void HandleInsertUserMessage(InsertUserMessage message)
        {
            try
            {
                logger.Info("Received InsertUserMessage");
                // The insert result is passed back as given; a failed insert that does not throw
                // is reported only by this value.
                var success = userRepository.Insert(message.UserDetails);
                Sender.Tell(new InsertUserResponseMessage(success));
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Error while inserting user detail");
                Sender.Tell(new InsertUserResponseMessage(ex));
                HandleException(ex);
            }
        }

        private void HandleInsertAuthenticationMessage(InsertAuthenticationMessage message)
        {
            try
            {
                logger.Info("Received InsertAuthenticationMessage");
                // Same pattern as the user insert: the insert result is passed back unchanged.
                var success = authenticationRepository.Insert(message.AuthenticationDetails);
                Sender.Tell(new InsertAuthenticationResponseMessage(success));
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Error while inserting authentication detail");
                Sender.Tell(new InsertAuthenticationResponseMessage(ex));
                HandleException(ex);
            }
        }

        private void HandleInsertTokenMessage(InsertTokenMessage message)
        {
            try
            {
                logger.Info("Received InsertTokenMessage");
                // Stores the given token details and replies with the repository's success value.
                var success = tokenRepository.Insert(message.TokenDetails);
                Sender.Tell(new InsertTokenResponseMessage(success));
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Error while inserting token detail");
                Sender.Tell(new InsertTokenResponseMessage(ex));
                HandleException(ex);
            }
        }

        private void HandleFindTokenMessage(FindTokenMessage message)
        {
            try
            {
                logger.Info("Received FindTokenMessage");
                // Returns every stored token record.
                var tokenDetails = tokenRepository.FindAll();
                Sender.Tell(new FindTokenResponseMessage(tokenDetails));
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Error while finding token");
                Sender.Tell(new FindTokenResponseMessage(ex));
                HandleException(ex);
            }
        }

        private void HandleFindInstalledFontByIds(FindInstalledFontsByIds msg)
        {
            logger.Info("[CrudDbActor:HandleFindInstalledFontByIds] Finding installed fonts by Ids");
            try
            {
                var installedFontInfos = installedFontInfoRepository.FindByIds(msg.FontIds.ToList());
                // Unlike the asset lookup by ids, the keys come from the records found, so ids
                // that are not installed are left out of the map instead of mapping to null.
                // Example: ids [a, b] with only a installed give {a: infoA}.
                var installedFontInfosMap = installedFontInfos.Select(x => x.Id).ToDictionary(id => id, id => installedFontInfos.FirstOrDefault(asset => asset.Id == id));
                Sender.Tell(new ResponseFindInstalledFontsByIds(installedFontInfosMap.ToImmutableDictionary()));
            }
            catch (Exception ex)
            {
                logger.Error(ex, "[CrudDbActor:HandleFindInstalledFontByIds] Exception while getting installed font data with given ids");
                Sender.Tell(new ResponseFindInstalledFontsByIds(ex));
                HandleException(ex);
            }
        }

        private void HandleFindInstalledFonts(FindInstalledFonts msg)
        {
            logger.Info("[CrudDbActor:HandleFindInstalledFonts] Finding installed fonts");
            try
            {
                // Paging is handled by the repository, and the reply passes on its page number,
                // total count and next-page flag.
                var installedFontInfos = installedFontInfoRepository.FindWithQuery(msg.PageSize, msg.PageNo);
                Sender.Tell(new ResponseFindInstalledFonts(installedFontInfos.InstalledFontInfos, installedFontInfos.PageNo, installedFontInfos.TotalCount, installedFontInfos.IsNextPageAvailable));
            }
            catch (Exception ex)
            {
                logger.Error(ex, "[CrudDbActor:HandleFindInstalledFonts] Exception while finding installed fonts");
                Sender.Tell(new ResponseFindInstalledFonts(ex));
                HandleException(ex);
            }
        }

        private void HandleUpsertInstalledFonts(UpsertInstalledFonts msg)
        {
            logger.Info("[CrudDbActor:HandleUpsertInstalledFonts]Upserting installed fonts info");
            try
            {
                // The incoming fonts are copied into a list and written in one Upsert.
                installedFontInfoRepository.Upsert(msg.InstalledFonts.ToList());
                Sender.Tell(new ResponseUpsertInstalledFonts());
            }
            catch (Exception ex)
            {
                logger.Error(ex, "[CrudDbActor:HandleUpsertInstalledFonts]Exception while upserting installed fonts info");
                Sender.Tell(new ResponseUpsertInstalledFonts(ex));
                HandleException(ex);
            }
        }

        private void HandleFindAllInstalledFonts(FindAllInstalledFonts fonts)
        {
            logger.Info("[CrudDbActor:HandleFindAllInstalledFonts] Finding all installed fonts");
            try
            {
                // The full collection is copied into a list before it is sent.
                var installedFonts = installedFontInfoRepository.FindAll();
                Sender.Tell(new ResponseFindAllInstalledFonts(installedFonts.ToList()));
            }
            catch (Exception ex)
            {
                logger.Error(ex, "[CrudDbActor:HandleFindAllInstalledFonts] Exception while finding all installed fonts");
                Sender.Tell(new ResponseFindAllInstalledFonts(ex));
                HandleException(ex);
            }
        }
        private void HandleFindAllActiveLocalFonts(FindAllActiveLocalFonts message)
        {
            logger.Info("[CrudDbActor:HandleFindAllActiveLocalFonts] Finding all active local fonts");
            try
            {
                // Which installed fonts count as active local fonts is decided by the repository
                // query.
                var installedFonts = installedFontInfoRepository.FindAllActiveLocalFonts();
                Sender.Tell(new ResponseFindAllActiveLocalFonts(installedFonts));
            }
            catch (Exception ex)
            {
                logger.Error(ex, "[CrudDbActor:HandleFindAllActiveLocalFonts] Exception while finding all active local fonts");
                Sender.Tell(new ResponseFindAllActiveLocalFonts(ex));
                HandleException(ex);
            }
        }

        private void HandleDeleteInstalledFontsByPaths(DeleteInstalledFontsByPaths message)
        {
            logger.Info("[CrudDbActor:HandleDeleteInstalledFontsByPaths] Got request delete installed fonts by path.");
            try
            {
                // Deletes installed-font records matched by file path and replies with success or
                // the exception.
                installedFontInfoRepository.DeleteByPaths(message.FontPaths);
                Sender.Tell(new ResponseDeleteInstalledFontsByPaths());
            }
            catch (Exception ex)
            {
                logger.Error(ex, "[CrudDbActor:HandleDeleteInstalledFontsByPaths] Exception while deleting installed fonts by path.");
                Sender.Tell(new ResponseDeleteInstalledFontsByPaths(ex));
                HandleException(ex);
            }
        }

        private void HandleFindAllObleZo(FindAllObleZo message)
        {
            logger.Info("[CrudDbActor:HandleFindAllObleZo] Finding all installed oblezo fonts");
            try
            {
                // Returns the active records of this kind from the installed-font repository.
                var installedObleZo = installedFontInfoRepository.FindAllActiveObleZo();
                Sender.Tell(new ResponseFindAllObleZo(installedObleZo));
            }
            catch (Exception ex)
            {
                logger.Error(ex, "[CrudDbActor:HandleFindAllObleZo] Exception while finding all installed oblezo fonts");
                Sender.Tell(new ResponseFindAllObleZo(ex));
                HandleException(ex);
            }
        }

        /// <summary>
        /// Called from catch blocks after the error reply has been sent, so the sender always gets
        /// the exception before the actor may stop.
        /// </summary>
        private void HandleException(Exception ex)
        {
            // Only these three Realm exceptions stop the actor; every other exception leaves it
            // running to handle the next message.
            if (ex is RealmFileAccessErrorException || ex is RealmFileNotFoundException || ex is RealmInUseException)
            {
                logger.Error("Closing CrudDbActor Due to either Db not found, already in use or access not found");
                // Stopping Self ends message processing, so further requests to this actor get no
                // reply.
                Context.Stop(Self);
            }
        }
        #endregion
    }
}
