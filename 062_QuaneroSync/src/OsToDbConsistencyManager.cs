/*
 * Keeps the local asset database in line with the fonts installed on the machine, as a state
 * machine with four states: not initialised, Idle, Syncing and Hold. An init message starts a
 * repeating timer that sends StartSyncFromOsToDb to this actor. In Idle, that message asks the
 * installed-fonts actor to refresh its list, and the actor then waits in Syncing for the finish
 * reply. A successful refresh is followed by a paged pass over the database that marks,
 * reactivates or deactivates assets, and the parent is told ConsistencyFinished. HoldProcessing
 * parks start requests in the stash until a debounced resume releases them.
 */
using Akka.Actor;
using Akka.DependencyInjection;
using Akka.Event;
using Akka.Streams.Actors;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.DatabaseActor.Asset;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.Module.Sync;
using Quanero.Sharable.Common.Interface;
using Quanero.Sync.Interface;
using System.Collections.Immutable;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.Module.InstalledFontsInfo;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.InstalledFontsInfo;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.MainController;
using Quanero.Sharable.Common.DataModal.Analytics;
using Quanero.Sharable.Common.DataModal.Configurations.ConsistencyWatcher;
using Quanero.Sharable.Common.DataModal.Database;
using Quanero.Database.Contracts.Models.Hls;
using Quanero.Sharable.Common.Enums.Database;
using Quanero.Sharable.Common.ActorMessage.ResponseMessage.DatabaseActor.Asset;
using Quanero.Sharable.Common.ActorMessage.ResponseMessage.DatabaseActor.InstalledFonts;
using Quanero.Sharable.Common.ActorMessage.ResponseMessage.Module.Sync;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.AnalyticsActor;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.DatabaseActor.InstalledFont;
using Quanero.Sync.Messages.Response;
using System.IO.Abstractions;

namespace Quanero.Sync;

/// <summary>
/// The unbounded stash lets Hold set aside StartSyncFromOsToDb messages and replay them once
/// processing resumes.
/// </summary>
public class OsToDbConsistencyManager : ReceiveActor, IWithUnboundedStash
{
    private readonly ILoggingAdapter logger = Logging.GetLogger(Context);
    private readonly IOsToDbConsistencyHelper osToDbConsistencyHelper;
    private readonly IFileSystem fileSystem;
    private readonly string globalUserId;
    private readonly IActorRef dbActorRef;
    private readonly IActorRef installedFontsInfoActorRef;
    private readonly IActorRef activationDeactivationActorRef;
    private readonly IActorRef analyticsSupervisorActorRef;
    private readonly IActorRef fontIoIpcClientActorRef;
    private readonly ConsistencyWatcherConfigOptions consistencyWatcherConfig;
    /// <summary>
    /// Handle to the repeating consistency timer created on init; PostStop cancels it.
    /// </summary>
    private ICancelable cancelableConsistencyWatcher;
    /// <summary>
    /// The pending debounced resume while in Hold, or null when none is scheduled; keeping it lets
    /// a later HoldProcessing or ResumeProcessing cancel it.
    /// </summary>
    private ICancelable cancelableResumeProcessing;
    /// <summary>
    /// Taken from the last start request and read by the database pass when the refresh finishes;
    /// it is reset to None afterwards so a later finish does not reuse it.
    /// </summary>
    private CancellationToken token = CancellationToken.None;

    //Stash relates properties
    public IStash Stash { get; set; } = default!;
    /// <summary>
    /// Ids of message kinds stashed during Hold; being a set, each kind is stashed at most once and
    /// repeats are dropped.
    /// </summary>
    private readonly ISet<string> messageQueue = new HashSet<string>();
    
    //message and state
    private const int RecordPageSize = 1000;
    /// <summary>
    /// Quiet period, in seconds, after the last ResumeProcessing before stashed work is released;
    /// each further resume restarts the full wait.
    /// </summary>
    private const int ResumeProcessingDebouceTimeInSec = 30;

    //To check whether already syncing is on going
    private bool isProcessing = false;
    
    public OsToDbConsistencyManager(IOsToDbConsistencyHelperFactory osToDbConsistencyHelperFactory,
        IFileSystem fileSystem,
        IAppConfigManager appConfigManager,
        IActorRef installedFontsInfoActorRef,
        IActorRef dbActorRef,
        IActorRef activationDeactivationActorRef,
        IActorRef analyticsSupervisorActorRef,
        IActorRef fontIoIpcClientActorRef,
        string globalUserId)
    {
        // The helper is created once per actor and later carries out the activation and
        // deactivation calls of the database pass.
        this.osToDbConsistencyHelper = osToDbConsistencyHelperFactory.Create();
        this.fileSystem = fileSystem;
        this.globalUserId = globalUserId;
        this.dbActorRef = dbActorRef;
        this.fontIoIpcClientActorRef = fontIoIpcClientActorRef;
        this.activationDeactivationActorRef = activationDeactivationActorRef;
        this.consistencyWatcherConfig = appConfigManager.GetConsistencyWatcherConfigOptions();
        this.installedFontsInfoActorRef = installedFontsInfoActorRef;
        this.analyticsSupervisorActorRef = analyticsSupervisorActorRef;

        // Until the init message arrives, every other message, timer ticks and start requests
        // included, is logged and dropped.
        Become(NotInitialised);
    }

    private void NotInitialised()
    {
        // Wait for the initialization message
        Receive<InitDeltaSyncOsToDbSupervisor>(HandleInitDeltaSyncOsToDbSupervisor);
        ReceiveAny(Ignore);
    }

    /// <summary>
    /// Akka runs this method when Become(Idle) is called, so the log line and the reset of
    /// isProcessing happen on each move into Idle. A finish reply is handled here too, so one that
    /// arrives without a start request still runs the database pass with the current token.
    /// </summary>
    private void Idle()
    {
        logger.Info("Moved to Idle state");
        isProcessing = false;
        ReceiveAsync<StartSyncFromOsToDb>(HandleStartSyncFromOsToDb);
        ReceiveAsync<ResponseLocalAssetSyncFinish>(HandleInstalledFontsInfoRefreshFinish);
        Receive<HoldProcessing>(_ => Become(Hold));
        ReceiveAny(Ignore);
    }

    private void Syncing()
    {
        // Set on entry so that HandleQueue can tell a hold taken mid-sync from one taken while
        // idle.
        isProcessing = true;
        // Start requests arriving here, timer ticks included, fall through to Ignore, so only one
        // refresh and pass runs at a time.
        ReceiveAsync<ResponseLocalAssetSyncFinish>(HandleInstalledFontsInfoRefreshFinish);
        Receive<HoldProcessing>(_ => Become(Hold));
        ReceiveAny(Ignore);
    }

    /// <summary>
    /// Hold leaves isProcessing as it was on entry. A finish reply arriving here is ignored, which
    /// is why HandleQueue starts a new sync when a hold interrupted one.
    /// </summary>
    private void Hold()
    {
        // Only the first start request is stashed; later ones while held only touch the set.
        Receive<StartSyncFromOsToDb>(msg => AddToQueue(StartSyncFromOsToDb.Id));
        Receive<Sharable.Common.ActorMessage.RequestMessage.InstalledFontsInfo.ResumeProcessing>(_ => HandleResumeProcessing());
        Receive<ResumeProcessingAfterDelay>(_ =>
        {
            // Cleared before HandleQueue because this schedule has already fired and needs no
            // cancelling.
            cancelableResumeProcessing = null;
            HandleQueue();
        });
        Receive<HoldProcessing>(_ =>
        {
            // A further hold cancels any pending resume, so the actor stays held until a new
            // ResumeProcessing and its full wait.
            cancelableResumeProcessing?.Cancel();
            cancelableResumeProcessing = null;
        });
        ReceiveAny(Ignore);
    }

    private void Ignore(object msg)
    {
        logger.Info("Ignoring the message" + msg);
    }

    private void HandleResumeProcessing()
    {
        // Cancelling before rescheduling makes this a debounce: resumes at 0 s and 20 s release
        // the queue at 50 s, not at 30 s.
        cancelableResumeProcessing?.Cancel();
        cancelableResumeProcessing = Context.System.Scheduler.ScheduleTellOnceCancelable(
            TimeSpan.FromSeconds(ResumeProcessingDebouceTimeInSec), Self, new ResumeProcessingAfterDelay(), ActorRefs.NoSender);
    }

    private void HandleInitDeltaSyncOsToDbSupervisor(InitDeltaSyncOsToDbSupervisor supervisor)
    {
        logger.Info("InitDeltaSyncOsToDbSupervisor received");
        //schedular
        cancelableConsistencyWatcher =  StartSchedulerToDoConsistencySync();
        // Transition to Idle state after initialization
        Become(Idle);
    }

    private async Task HandleStartSyncFromOsToDb(StartSyncFromOsToDb msg)
    {
        // ReceiveAsync holds the mailbox until this task ends, so the ask and the move to Syncing
        // below finish before any other message is handled. The active asset count only fills the
        // analytics start event.
        ResponseActiveAssetIds responseGetActiveAssetIds = await dbActorRef.Ask<ResponseActiveAssetIds>(
            new Sharable.Common.ActorMessage.RequestMessage.DatabaseActor.Asset.GetActiveAssetIds()); 
        
        SendAnalyticsEvent(AnalyticsEventName.EventualConsistencyCheckStart, new AnalyticsProperties
        {
            InstalledCount = responseGetActiveAssetIds.AssetIds.Count,
            Trigger = "EventualConsistencyCheckStart",
        });
        token = msg.Token;

        // The reply arrives later as ResponseLocalAssetSyncFinish and is handled in Syncing.
        installedFontsInfoActorRef.Tell(new RefreshAssetLocalList());

        Become(Syncing);
    }

    private async Task HandleInstalledFontsInfoRefreshFinish(ResponseLocalAssetSyncFinish msg)
    {
        bool isSuccess = msg.Success;
        if (msg.Success)
        {
            // The database pass runs only after a successful refresh; its result replaces the
            // flag, so the parent sees false for either a failed refresh or a failed pass.
            isSuccess = await StartSyncAssetsDetailWithInstalledFontsInfo(token);
        }
        else
        {
            logger.Error("Failed To Refresh Installed Fonts Info while doing os to db consistency");
        }
        token = CancellationToken.None;
        // The parent is told on every outcome, and the move back to Idle makes the next start
        // request acceptable.
        Context.Parent.Tell(new ConsistencyFinished(isSuccess));
        Become(Idle);
    }

    
    /// <summary>
    /// Add id to queue. The id that do not process stash will be stashed
    /// </summary>
    /// <param name="id">processed message id</param>
    private void AddToQueue(string id)
    {
        logger.Info("[AddToQueue] Adding " + id + " to queue");
        // Stash.Stash stashes the message being handled, so this must be called from a handler;
        // the membership check stops a second copy of the same kind from being stashed.
        if (!messageQueue.Contains(id))
        {
            logger.Info("[AddToQueue] Stashing " + id);
            Stash.Stash();
        }
        messageQueue.Add(id);
    }

    private void HandleQueue()
    {
        logger.Info("[HandleQueue] Handling queue while queue has messages " + string.Join(",", messageQueue));
        //if there are multiple message that need to be send to OS for verification or sync and it is in queue, a
        //single message update for above multiple message will trigger sync
        bool hasSyncData = messageQueue.Contains(StartSyncFromOsToDb.Id);
        // Read before Become(Idle) below, because entering Idle sets isProcessing to false;
        // hasSyncData is likewise read before the set is cleared.
        bool wasProcessing = isProcessing;
        // Unstashed messages go back to the front of the mailbox and are handled after the Become
        // below, so a stashed start request reaches the Idle handler.
        Stash.UnstashAll();
        messageQueue.Clear();

        Become(Idle);
        // Held mid-sync with no stashed start: a new start is sent, since the interrupted finish
        // reply was ignored. Held mid-sync with a stashed start: the replayed request restarts the
        // sync. Held while idle: only the stashed messages replay.
        if (wasProcessing && !hasSyncData)
        {
            logger.Info("[HandleQueue] Already processing, so sending message to self to start sync again");
            Self.Tell(new StartSyncFromOsToDb());
        }
    }

    private bool IsAssetNeedsToBeActivated(AssetDetails assetDetails, IImmutableSet<string> vallaniaInstalledFontsPath)
    {
        // Only assets whose last activation failed qualify, and they are retried when the
        // activation file is missing from disk or its path is absent from the installed set,
        // ignoring case.
        if (assetDetails.LocalState != ASSET_LOCAL_STATE.FONTIO_ACTIVATION_FAILED.ToString())
        {
            return false;
        }
        //Trying to activate again
        return !fileSystem.File.Exists(assetDetails.ActivationPath) || !vallaniaInstalledFontsPath.Contains(assetDetails.ActivationPath, StringComparer.OrdinalIgnoreCase);
    }
    
    private static bool IsAssetNeedToBeDeactivated(AssetDetails asset, IImmutableSet<string> vallaniaInstalledFontsPath)
    {
        // Assets whose deactivation failed or that are marked uninstalled qualify when their
        // download path is non-empty and still in the installed set, ignoring case. The
        // two-argument Contains is the LINQ form, so each check scans the whole set.
        if (asset.LocalState != ASSET_LOCAL_STATE.FONTIO_DEACTIVATION_FAILED.ToString() &&
            asset.LocalState != ASSET_LOCAL_STATE.FONTIO_UNINSTALLED.ToString())
        {
            return false;
        }

        //Trying to deactivate again
        return !string.IsNullOrEmpty(asset.DownloadPath) &&
               vallaniaInstalledFontsPath.Contains(asset.DownloadPath, StringComparer.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Returns false on cancellation or on any exception, and true otherwise. A page with an error
    /// or no items ends paging just as the last page does, and what was gathered so far is still
    /// applied.
    /// </summary>
    private async Task<bool> StartSyncAssetsDetailWithInstalledFontsInfo(CancellationToken cancellationToken)
    {
        try
        {
            logger.Info("[StartSyncAssetsDetailWithInstalledFontsInfo] Start syncing assets with installed fonts info.");

            // Post-increment means the first request asks for page 1; with 2500 assets and pages
            // of 1000, pages 1, 2 and 3 return 1000, 1000 and 500, and the last reports no next
            // page.
            int pageNo = 1;
            IList<string> fontIdsToBeMarkedAsUnsynced = new List<string>();
            IList<(string Id, string DownloadPath)> fontIdsToBeActivated = new List<(string, string)>();
            IList<(string Id, string DownloadPath)> fontIdsToBeDeactivated = new List<(string, string)>();
            
            // Loaded once before paging; an error here is thrown, caught below, and makes the pass
            // return false.
            IImmutableSet<string> vallaniaInstalledFontsPath = await GetActiveObleZoPath();

            bool isNextPageAvailable;
            do
            {
                ResponseAssetList responseAssetList = await dbActorRef.Ask<ResponseAssetList>(new FindAllAssetList(
                    pageSize: RecordPageSize,
                    pageNo: pageNo++,
                    globalUserId: globalUserId));

                // Cancellation is checked once per page, so at most the page in flight is fetched
                // after a request to stop.
                if (responseAssetList.Error != null || !responseAssetList.List.Any() || cancellationToken.IsCancellationRequested)
                {
                    logger.Info("[StartSyncAssetsDetailWithInstalledFontsInfo] No asset data received from db.");
                    break;
                }

                foreach (AssetDetails asset in responseAssetList.List.Where(asset =>
                             asset.JobState == ASSET_JOB_STATE.PROCESSING.ToString()))
                {
                    // The three checks require different local states (downloaded, activation
                    // failed, or deactivation failed or uninstalled), so one asset lands in at
                    // most one list.
                    if (asset.LocalState == ASSET_LOCAL_STATE.DOWNLOADED.ToString() &&
                        asset.RemoteState == ASSET_REMOTE_STATE.AVAILABLE.ToString())
                    {
                        //local state is downloaded but the remote state is available which needs to mark as unsynced
                        fontIdsToBeMarkedAsUnsynced.Add(asset.Id);
                    }
                    
                    if (IsAssetNeedsToBeActivated(asset, vallaniaInstalledFontsPath))
                    {
                        fontIdsToBeActivated.Add((asset.Id, asset.ActivationPath));
                    }
                    if (IsAssetNeedToBeDeactivated(asset, vallaniaInstalledFontsPath))
                    {
                        fontIdsToBeDeactivated.Add((asset.Id, asset.DownloadPath));
                    }
                }
                isNextPageAvailable = responseAssetList.IsNextPageAvailable;
            } while (isNextPageAvailable);

            // Cancellation after paging drops all gathered lists before anything is written or
            // sent.
            if (cancellationToken.IsCancellationRequested)
            {
                logger.Info("[StartSyncAssetsDetailWithInstalledFontsInfo] Cancellation requested. Stopping the process.");
                return false;
            }
            
            // Marking happens first, then activation, then deactivation; the marking result is not
            // checked, so a failed update still leaves the pass returning true.
            await MarkAssetsAsUnsynced(fontIdsToBeMarkedAsUnsynced);
            await osToDbConsistencyHelper.ActivateFonts(fontIdsToBeActivated, activationDeactivationActorRef, fontIoIpcClientActorRef);
            await osToDbConsistencyHelper.DeactivateFonts(fontIdsToBeDeactivated, activationDeactivationActorRef, fontIoIpcClientActorRef);
            
            return true;
        }
        catch (Exception ex)
        {
            logger.Error(ex, "[StartSyncAssetsDetailWithInstalledFontsInfo] Got exception while syncing assets with installed fonts info.");
            return false;
        }
    }

    /// <summary>
    /// Builds the set of installed font paths from the database reply, and an error in that reply
    /// is rethrown to the caller.
    /// </summary>
    private async Task<IImmutableSet<string>> GetActiveObleZoPath()
    {
        ResponseFindAllObleZo installedFontsInfo = await dbActorRef.Ask<ResponseFindAllObleZo>(new FindAllObleZo());
        if (installedFontsInfo.Error != null)
        {
            throw installedFontsInfo.Error;
        }
        return installedFontsInfo.FontPaths.ToImmutableHashSet();
    }
    

    private Task<bool> MarkAssetsAsUnsynced(IEnumerable<string> assetIds)
    {
        // Only LocalState is given a value, FONTIO_UNINSTALLED, and every other field is passed as
        // null; ids "a" and "b" become two entries in a single update request.
        IList<UpdateAssetData> updateAssetDataList = assetIds.Select(id => new UpdateAssetData(
            id,
            LocalState: ASSET_LOCAL_STATE.FONTIO_UNINSTALLED,
            RemoteState: null,
            JobState: null,
            DownloadPath: null,
            ActivationPath: null,
            ErrorMessage: null,
            RetryCount: null)).ToList();

        return UpdateProcessedAssetsStateDataToDB(updateAssetDataList);
    }
    
    private async Task<bool> UpdateProcessedAssetsStateDataToDB(IList<UpdateAssetData>? updateAssetDataList)
    {
        // A null or empty list returns true without asking the database.
        if (updateAssetDataList == null || !updateAssetDataList.Any())
        {
            return true;
        }
        logger.Info($"[UpdateAssetStateDataToDB] Updating asset state in db for {updateAssetDataList.Count} assets");
        
        var updateAssetsStateData = new UpdateProcessedAssetsStateData(updateAssetDataList);
        ResponseUpdateAssetStateData response = await dbActorRef.Ask<ResponseUpdateAssetStateData>(updateAssetsStateData);

        if (response.Error != null)
        {
            logger.Error(response.Error, "[UpdateErrorAssetToDBByIds] Got exception while updating error asset in db =  " + response.Error.Message);
            return false;
        }
        
        // On success the parent gets the asset details returned by the database so it can act on
        // the changed states.
        Context.Parent.Tell(new ResponseAssetStateChange(response.AssetDetails));
        return true;
    }

    private ICancelable StartSchedulerToDoConsistencySync()
    {
        // Both config values are in seconds; with a delay of 60 and an interval of 300, ticks
        // arrive at 60, 360, 660 s and so on.
        var initialDelay = TimeSpan.FromSeconds(consistencyWatcherConfig.ConsistencyCheckDelay); 
        var interval = TimeSpan.FromSeconds(consistencyWatcherConfig.ConsistencyCheckInterval); 
       return Context.System.Scheduler.ScheduleTellRepeatedlyCancelable(
            initialDelay,
            interval,
            Self,
            new StartSyncFromOsToDb(),
            ActorRefs.NoSender
        );
    }
    
    private void SendAnalyticsEvent(AnalyticsEventName eventName, AnalyticsProperties syncStatusProperties)
    {
        AnalyticsEvent analyticsEvent = new AnalyticsEvent(globalUserId, eventName, syncStatusProperties);
        analyticsSupervisorActorRef.Tell(new AnalyticsEventRequest(analyticsEvent));
    }
    protected override void PostStop()
    {
        // Both timers are cancelled so no scheduled message targets the stopped actor.
        cancelableConsistencyWatcher?.Cancel();
        cancelableResumeProcessing?.Cancel();
        base.PostStop();
    }
    
    public static Props GetProps(
        ActorSystem actorSystem,
        IActorRef installedFontsActorRef,
        IActorRef dbActorRef,
        IActorRef activationDeactivationActorRef,
        IActorRef analyticsSupervisorActorRef,
        IActorRef fontIOIpcClientActorRef,
        string globalUserId)
    {
        // The container supplies the helper factory, file system and config manager; the explicit
        // arguments are passed in the constructor's order of actor refs followed by the user id.
        return DependencyResolver.For(actorSystem).Props<OsToDbConsistencyManager>(
            installedFontsActorRef,
            dbActorRef,
            activationDeactivationActorRef,
            analyticsSupervisorActorRef,
            fontIOIpcClientActorRef,
            globalUserId);
    }
}
