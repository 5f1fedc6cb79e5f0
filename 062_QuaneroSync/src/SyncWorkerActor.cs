/*
 * Pulls a user's font assets page by page from the GraphQL actor, upserts them into the local
 * database through the database actor, and replies to whoever sent the sync request. Two messages
 * start the work: a delta sync resumes from the cursor of the latest server-modified asset stored
 * locally, and a full sync restarts at cursor zero and afterwards marks locally synced assets that
 * the server no longer returned as unsynced. Both paths share
 * StartSyncingFontFrombackendServerToLocalDB, which loops until no next page remains, an error
 * occurs or the token is cancelled. Analytics events go fire-and-forget to the analytics
 * supervisor, and client-facing error notices go to the parent actor.
 */
using Quanero.Sharable.Common.ActorMessage.RequestMessage.AnalyticsActor;
using Akka.Actor;
using Akka.DependencyInjection;
using Akka.Event;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.DatabaseActor.Asset;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.GraphQlClientActor;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.MainController;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.Module.Sync;
using Quanero.Sharable.Common.ActorMessage.ResponseMessage.Module.Sync;
using Quanero.Sharable.Common.ActorMessage.ResponseMessage.DatabaseActor.Asset;
using Quanero.Sharable.Common.ActorMessage.ResponseMessage.GraphQlClientActor;
using System.Collections.Immutable;
using System.Net;
using Quanero.Sharable.Common.Enums.Database;
using Quanero.Sharable.Common.DataModal.Database;
using Newtonsoft.Json;
using Quanero.Sharable.Common.DataModal.Analytics;
using Quanero.Sharable.Common.DataModal.Analytics.Adobe;
using Quanero.Sharable.Common.DataModal.Analytics.Adobe.Payload;

namespace Quanero.Sync
{
    public class SyncWorkerActor : ReceiveActor
    {
        #region Initilization

        private readonly ILoggingAdapter logger = Context.GetLogger();
        private readonly IAdobeAnalyticsHelper adobeAnalyticsHelper;
        private readonly IActorRef gqlActorRef;
        private readonly IActorRef dbActorRef;
        private readonly IActorRef analyticsSupervisorActorRef;
        /// <summary>
        /// Identifies the user for the latest-modified lookup, for every analytics event and for
        /// the deep copies written to the database.
        /// </summary>
        private readonly string globalUserId;

        public SyncWorkerActor(IAdobeAnalyticsHelper adobeAnalyticsHelper, IActorRef gqlActorRef, IActorRef dbActorRef, IActorRef analyticsSupervisorActorRef, string globalUserId)
        {
            this.gqlActorRef = gqlActorRef;
            this.dbActorRef = dbActorRef;
            this.analyticsSupervisorActorRef = analyticsSupervisorActorRef;
            this.globalUserId = globalUserId;
            this.adobeAnalyticsHelper = adobeAnalyticsHelper;
            // Only these two message types are registered, so any other message goes unhandled.
            ReceiveAsync<StartDeltaSync>(HandleStartDeltaSyncFromServerMessageAsync);
            ReceiveAsync<StartFullSyncFromServerRequest>(HandleFullSync);
        }

        #endregion Initilizaiton

        #region ActorReceive

        private async Task HandleStartDeltaSyncFromServerMessageAsync(StartDeltaSync message)
        {
            logger.Info("Message recieved to do delta sync");
            // The active asset list is read only to fill InstalledCount in the start-of-sync
            // analytics event.
            var activeAssetIds = await dbActorRef.Ask<ResponseActiveAssetIds>(new GetActiveAssetIds());

            var syncStatusProperties = new AnalyticsProperties()
            {
                InstalledCount = activeAssetIds.AssetIds.Count,
                Trigger = "DeltaSyncStart"
            };

            SendAnalyticsEvent(AnalyticsEventName.SyncStatus, syncStatusProperties);
            
            // Finds the most recently server-modified asset stored for this user, whose cursor is
            // where the delta resumes.
            var result = await dbActorRef.Ask<ResponseLatestModifiedAssetAtServer>(new FindLatestModifiedAssetAtServer(globalUserId));
            if (result.Error != null)
            {
                logger.Error(result.Error, "Exception while getting since latest datetime");
                // The reply carries error code 0 because no API call has been made yet.
                Sender.Tell(new ResponseAssetSyncFinish(false, 0));
                return;
            }
            logger.Info($"Time of last updated asset is {result.Asset?.ServerModifiedAt}");

            // With no stored asset the cursor is 0 and only active assets are requested, as on a
            // first sync. With a stored cursor such as 57, fetching resumes at 57 and isActive is
            // passed as null.
            int cursor = result.Asset?.Cursor ?? 0;
            bool? isActive = cursor == 0 ? true : null;

            // The list of synced ids is discarded here because only the full sync compares it.
            var (isSuccess, errorCode, _) = await StartSyncingFontFrombackendServerToLocalDB(cursor, isActive, message.Token, message.CorrelationId);

            logger.Info("Delya Sync Finish From Server Side");
            Sender.Tell(new ResponseAssetSyncFinish(isSuccess, errorCode));
        }

        private async Task HandleFullSync(StartFullSyncFromServerRequest msg)
        {
            logger.Info("Starting Complete Sync");
            var activeAssetIds = await dbActorRef.Ask<ResponseActiveAssetIds>(new GetActiveAssetIds());

            var syncStatusProperties = new AnalyticsProperties()
            {
                InstalledCount = activeAssetIds.AssetIds.Count,
                Trigger = "FullSyncStart"
            };

            SendAnalyticsEvent(AnalyticsEventName.SyncStatus, syncStatusProperties);
            
            // Ids the local database counts as synced are read before fetching so they can be
            // compared with what the server returns.
            var syncedAssetIds = await dbActorRef.Ask<ResponseSyncedAssetIds>(new GetSyncedAssetIds());
            if (syncedAssetIds.Error != null)
            {
                logger.Info("[ResponseAssetSyncFinish] Complete Sync Finish From Server Side");
                Sender.Tell(new ResponseAssetSyncFinish(false, 0));
                return;
            }
            // Starts at cursor 0 with active assets only and an empty correlation id, so every
            // page is fetched again.
            var (isSuccess, errorCode, syncedIdsAtServer) = await StartSyncingFontFrombackendServerToLocalDB(cursor: 0, isActive: true, msg.Token, correlationId: string.Empty);

            if (!isSuccess)
            {
                logger.Info("[ResponseAssetSyncFinish] Complete Sync Finish From Server Side");
                Sender.Tell(new ResponseAssetSyncFinish(isSuccess, errorCode));
                return;
            }

            //find sycned asset which are not coming in full sync api response
            //means it possible that  asset got deleted from server side or user manually switch to previous version
            //so we need to mark them as unsynced or remove them from synced from local db
            var assetsToBeMarkedAsUnsynced = syncedAssetIds.AssetIds.Except(syncedIdsAtServer);
            //mark asset as unsynced for future processing if required
            var isDataUpdated = await MarkAssetsAsUnsynced(assetsToBeMarkedAsUnsynced);

            // The Except result is lazy, so it is enumerated again here and in the error log.
            // Being a set difference, each id appears once: locally synced {A, B, C} and server
            // ids {A, C} give B.
            logger.Info("Asset Ids Needs to Be unsynced on full refresh " + string.Join(" ", assetsToBeMarkedAsUnsynced));
            if (!isDataUpdated)
            {
                logger.Error("Failed to Mark Font As unsynced " + string.Join(" ", assetsToBeMarkedAsUnsynced));
            }

            logger.Info("[ResponseAssetSyncFinish] Complete Sync Finish From Server Side");

            // Success requires both the fetch and the unsync update to succeed, and the error code
            // is 0 on this path even when the update failed.
            Sender.Tell(new ResponseAssetSyncFinish(isDataUpdated && isSuccess, 0));
        }

        #endregion ActorReceive

        #region Analytics

        /// <summary>
        /// Tell does not wait, so analytics delivery never delays the sync.
        /// </summary>
        private void SendAnalyticsEvent(AnalyticsEventName eventName, AnalyticsProperties syncStatusProperties)
        {
            var analyticsEvent = new AnalyticsEvent(globalUserId, eventName, syncStatusProperties);
            analyticsSupervisorActorRef.Tell(new AnalyticsEventRequest(analyticsEvent));
        }

        private void SendAnalyticsToAdobe(AnalyticsEventName eventName, AdobeAnalyticsProperties adobeAnalyticsProperties)
        {
            // The Adobe event type is looked up from the helper for the given event name.
            var eventType = adobeAnalyticsHelper.GetEventType(eventName);
            var adobeAnalyticsEvent = new AdobeAnalyticsEvent(globalUserId, eventName, eventType, adobeAnalyticsProperties);
            analyticsSupervisorActorRef.Tell(new AdobeAnalyticsEventRequest(adobeAnalyticsEvent));
        }

        #endregion Analytics

        #region MarkAssetUneSynced

        private async Task<bool> MarkAssetsAsUnsynced(IEnumerable<string> assetIds)
        {
            // Builds one update per id that sets only RemoteState to UNSYNCED and passes null for
            // every other field, materializing the ids into a list once.
            IList<UpdateAssetData> assetWithFailureState = [.. assetIds.Select(id => new UpdateAssetData(id, LocalState: null,
                    RemoteState: ASSET_REMOTE_STATE.UNSYNCED, JobState: null, DownloadPath: null, ActivationPath: null,
                    ErrorMessage: null, RetryCount: null))];
            return await UpdateAssetStateDataToDB(assetWithFailureState);
        }

        private async Task<bool> UpdateAssetStateDataToDB(IList<UpdateAssetData> updateAssetDataList)
        {
            // An empty list returns success without asking the database actor, for example when a
            // full sync found nothing to unsync.
            if (!updateAssetDataList.Any())
            {
                return true;
            }
            UpdateAssetsStateData updateAssetsStateData = new(updateAssetDataList);

            // A non-null Error in the reply is logged and mapped to false, which callers treat as
            // a failed update.
            var response = await dbActorRef.Ask<ResponseUpdateAssetStateData>(updateAssetsStateData);
            if (response.Error != null)
            {
                logger.Error(response.Error, $"[UpdateErrorAssetToDBByIds] Got exception while updating error asset in db =  {response.Error.Message}");
                return false;
            }
            return true;
        }
        #endregion MarkAssetUneSynced

        #region PrivateMembers
        /// <summary>
        /// Turns a failed GraphQL response into (false, code) and notifies the parent, while a
        /// response without an exception yields (true, 0).
        /// </summary>
        private (bool, int) SendFailureIfFailedToGetData(SyncedVariationsResponse syncData)
        {
            if (syncData.exception != null)
            {
                int errorCode = 0;
                // Only GraphQL client exceptions carry a code, so any other exception leaves
                // errorCode at 0.
                if (syncData.exception is StrawberryShake.GraphQLClientException exception)
                {
                    string? errorCodeText = exception.Errors.FirstOrDefault()?.Code;
                    if (!string.IsNullOrEmpty(errorCodeText))
                    {
                        // Parses the first error's code as an HttpStatusCode name or number,
                        // ignoring case, so "notFound" gives 404. If parsing fails, parsedCode
                        // keeps its default and errorCode stays 0.
                        Enum.TryParse(errorCodeText, true, out HttpStatusCode parsedCode);
                        errorCode = (int)parsedCode;
                    }
                }
                // The parent is told about every failed fetch, whether or not a code was found.
                Context.Parent.Tell(new SendSyncErrorMessageToClient("SyncError", "Sync failed due to api error"));
                return (false, errorCode);
            }
            return (true, 0);
        }

        /// <summary>
        /// Requests pages of up to 100 assets, starting at the given cursor and then following the
        /// cursor each response returns. Returns success, an error code taken only from a failed
        /// fetch (otherwise 0), and the ids of every valid asset sent to the database.
        /// </summary>
        private async Task<(bool isSuccess, int errorCode, IList<string> assetIdSynced)> StartSyncingFontFrombackendServerToLocalDB(int cursor, bool? isActive, CancellationToken cancellationToken, string correlationId)
        {
            int pageSize = 100;
            bool nextPageAvailable = false;
            bool isSuccess = true;
            int errorCode = 0;
            List<string> assetIdsProcessed = [];
            // Ensures the SYNC_SERVICE analytics are sent at most once per call, on the first
            // successful page.
            bool analyticsEventSent = false;

            int cursorUsed = cursor;
            do
            {
                // version is passed as default and correlationId is forwarded unchanged on every
                // page.
                GetSyncedVariationsRequest syncRequest = new GetSyncedVariationsRequest(isActive, version: default, pageSize, cursorUsed, correlationId);
                var syncData = await gqlActorRef.Ask<SyncedVariationsResponse>(syncRequest);
                var (isRequestSuccess, code) = SendFailureIfFailedToGetData(syncData);

                if (!isRequestSuccess)
                {
                    isSuccess = false;
                    errorCode = code;
                    break;
                }
                // Checks the starting cursor rather than cursorUsed, so only runs beginning at 0
                // with isActive true send it, which includes a delta sync with no stored asset.
                if (isActive == true && cursor == 0 && !analyticsEventSent)
                {
                    analyticsEventSent = true;
                    var adobeAnalyticsProperties = new AdobeAnalyticsProperties
                    {
                        ApiDetails = new ApiDetails
                        {
                            SyncServiceCount = $"{syncData.totalCount}"
                        },
                        Events = adobeAnalyticsHelper.GetEvents(AnalyticsEventName.SYNC_SERVICE)
                    };
                    SendAnalyticsEvent(AnalyticsEventName.SYNC_SERVICE, new AnalyticsProperties() { SyncServiceCount = syncData.totalCount });
                    SendAnalyticsToAdobe(AnalyticsEventName.SYNC_SERVICE, adobeAnalyticsProperties);
                }
                logger.Info($"SyncedVariation Response TotalCount: {syncData.totalCount} HasNextPage: {syncData.hasNextPage} AssetsCount: {syncData.assetDetails?.Count}");
                nextPageAvailable = syncData.hasNextPage;

                // The next request uses the cursor from this response, so the error log below
                // already shows the new cursor.
                cursorUsed = syncData.Cursor;

                // Invalid assets are dropped and logged, each remaining one is deep-copied with
                // the user id, and a null asset list is treated as empty.
                var assetDetailToBeUpdateInDB = GetValidSyncData(syncData.assetDetails ?? [])
                    .Select(asset => asset.DeepCopy(globalUserId)).ToList();
                

                var assetDetailsCount = assetDetailToBeUpdateInDB.Count;

                // A page that reports assets overall, yields no valid ones and says more pages
                // follow is treated as bad data and fails the run with error code 0. An empty last
                // page passes through.
                if (syncData.totalCount > 0 && assetDetailsCount == 0 && syncData.hasNextPage)
                {
                    logger.Error($"Did not get correct sync Data for Cursor {cursorUsed} PageSize {pageSize} IsActive {isActive} for GlobalUserId {globalUserId}");
                    Context.Parent.Tell(new SendSyncErrorMessageToClient(
                        "SyncNoDataPresent",
                        "No data present for sync" ));
                    isSuccess = false;
                    break;
                }

                logger.Info($"Total font available full sync for Globaluserid = {this.globalUserId} is {syncData.totalCount}");

                var assetIds = assetDetailToBeUpdateInDB.Select(asset => asset.Id);

                // Invalid assets are never recorded, so in a full sync a locally synced asset that
                // arrives invalid is marked unsynced.
                assetIdsProcessed.AddRange(assetIds);
                // The upsert is sent even when the page has no valid assets.
                var resUpsertAssetDetail = await dbActorRef.Ask<ResponseUpsertAssetDetails>(new UpsertAssetsDetails(assetDetailToBeUpdateInDB));

                logger.Debug($"Total record for processing = {assetDetailToBeUpdateInDB.Count}");

                // An upsert error ends the loop with error code 0, and pages upserted earlier are
                // not revisited.
                if (resUpsertAssetDetail.Error != null)
                {
                    logger.Error("Failed to add asset detail for fontids = " + string.Join(",", assetDetailToBeUpdateInDB.Select(asset => asset.Id).ToList()));
                    Context.Parent.Tell(new SendSyncErrorMessageToClient(
                        "SyncPartialOrCompleteDataFailed",
                        "partial or complete data sync failed due to some error please resync data again" ));
                    isSuccess = false;
                    break;
                }
            } while (nextPageAvailable && !cancellationToken.IsCancellationRequested);
            // Cancellation is only checked between pages, and a cancelled run reports failure.
            isSuccess = isSuccess && !cancellationToken.IsCancellationRequested;
            return (isSuccess, errorCode, assetIdsProcessed);
        }

        private IList<Quanero.Database.Contracts.Models.Hls.AssetDetails> GetValidSyncData(
            IList<Quanero.Database.Contracts.Models.Hls.AssetDetails> AssetList)
        {
            // IsValid decides which details are kept, and Except yields the rest for logging.
            var validAssetDetails = AssetList.Where(assetDetail => assetDetail.IsValid()).ToList();
            var invalidDetails = AssetList.Except(validAssetDetails);

            foreach (var assetDetail in invalidDetails)
            {
                logger.Info("Invalid asset details found for assetDetail = "+JsonConvert.SerializeObject(assetDetail));
            }
            return validAssetDetails;
        }
        #endregion PrivateMembers

        protected override void PostStop()
        {
            logger.Info("Sync Worker Stopped");
            base.PostStop();
        }

        public static Props GetProps(ActorSystem system, IActorRef gqlActor, IActorRef dbActor, IActorRef analyticsSupervisorActorRef, string userId)
        {
            // The four given arguments fill the matching constructor parameters, while the
            // analytics helper is not passed and is resolved from the dependency-injection
            // container.
            return DependencyResolver.For(system).Props<SyncWorkerActor>(gqlActor, dbActor, analyticsSupervisorActorRef, userId);
        }
    }
}
