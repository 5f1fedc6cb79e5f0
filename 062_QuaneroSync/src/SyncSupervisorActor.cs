/*
 * Supervises font synchronisation as an Akka actor whose behaviour moves from NotInitialised to
 * Initialising, then Initialised, and into Syncing on StartSync, returning to Initialised after
 * StopSync. Initialising asks the database actor to correct job states and stashes every other
 * message until the reply arrives. StartSync creates the child actors, which all share one
 * cancellation token and the current global user id, and subscribes to database and gRPC events.
 * Font installation streams pause the consistency, conflict and installed-font actors and resume
 * them when done. The OS-to-database consistency pass is debounced by a five-second scheduled
 * message and starts at most once per sync session.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Akka.Actor;
using Akka.DependencyInjection;
using Akka.Event;
using Quanero.Sharable.Common.Abstract;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.DatabaseActor.Asset;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.InstalledFontsInfo;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.MainController;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.Module.InstalledFontsInfo;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.Module.Sync;
using Quanero.Sharable.Common.ActorMessage.ResponseMessage.DatabaseActor.Asset;
using Quanero.Sharable.Common.ActorMessage.ResponseMessage.Module.Sync;
using Quanero.Sharable.Common.DataModal;
using Quanero.Sharable.Common.DataModal.Database;
using Quanero.Sharable.Common.Message;
using Quanero.Sync.Interface;
using Quanero.Sync.Messages.Request;
using Quanero.Sync.Messages.Response;
using Quanero.Sync.Model;

namespace Quanero.Sync;

public partial class SyncSupervisorActor : QuaneroSupervisorReceiveActor, IWithUnboundedStash
{
    /// <summary>
    /// Akka.NET fills this property for IWithUnboundedStash actors; it holds messages received
    /// during Initialising until Initialised unstashes them.
    /// </summary>
    public IStash Stash { get; set; } = null!;

    private readonly ILoggingAdapter logger = Context.GetLogger();

    /// <summary>
    /// Set on each StartSync before the child actors are created, so their props receive the
    /// current user id.
    /// </summary>
    private string globalUserId = "";

    private readonly IActorRef downloadActor;
    private readonly IActorRef fontIOActorRef;
    private readonly IActorRef gqlActorRef;
    private readonly IActorRef dbActorRef;
    private readonly IActorRef pubnubActor;
    private readonly IActorRef grpcServerActorRef;
    private readonly IActorRef analyticsSupervisorActorRef;
    private readonly IActorRef installedFontsActorRef;
    private readonly ISyncSetting syncSetting;
    /// <summary>
    /// Assigned only in InitializeAllSyncActor. The consistency, conflict and retry actors stay
    /// null when their setting disables them, which is why most calls to them use "?.".
    /// </summary>
    private IActorRef deltaSyncSupervisor = null!;
    private IActorRef fontInstallActorRef = null!;
    private IActorRef activationDeactivationActorRef = null!;
    private readonly IActorRef fileIOActor;
    private IActorRef osToDbConsistencyManager = null!;
    private IActorRef fontConflictResolutionManager = null!;
    private IActorRef retrySyncActor = null!;
    private readonly string appDataPath;

    /// <summary>
    /// Replaced on each StartSync, and its token is handed to the children created then. StopSync
    /// cancels it so their running work can stop.
    /// </summary>
    private CancellationTokenSource cancellationTokenSource = new();


    /// <summary>
    /// Topic name used for both subscribing and unsubscribing with the gRPC server actor, so the
    /// two calls always match.
    /// </summary>
    private const string FONT_ACTIVATION_DEACTIVATION_RESPONSE = "FontOperationStatusResponse";

    /// <summary>
    /// Sender of the first RequestInitialiseSyncModule. It is answered once Initialised is entered
    /// and then cleared, so re-entering Initialised after StopSync sends no second reply.
    /// </summary>
    private IActorRef? actorToNotify = null;

    //used to stop sending the consistency from database to os command for each downloaded or updated font. we want to do it once after all font downloaded
    private bool isFirstTimeSyncFinishComplete = false;
    /// <summary>
    /// While true, HandleStartConsistencyFromOsToDbIfRequired returns without doing anything.
    /// </summary>
    private bool isFontInstallationStreamInProgress = false;
    /// <summary>
    /// Guards the consistency start so it runs once per sync session; Initialised resets it.
    /// </summary>
    private bool isConsistencyFromOsToDbStartedOnce = false;

    //used to delay consistency operation to avoid race condition with incoming os to db command
    private ICancelable? consistencyFromOsToDbCancelable = null;

    /// <summary>
    /// Stores the collaborators and creates the FileIOActor child once for the actor's whole
    /// lifetime. Later sync sessions reuse it and do not recreate it.
    /// </summary>
    public SyncSupervisorActor(
        IActorRef gqlActorRef,
        IActorRef dbActorRef,
        IActorRef pubnubActor,
        IActorRef downloadActor,
        IActorRef fontIOActorRef,
        IActorRef grpcActorRef,
        IActorRef analyticsSupervisorActorRef,
        IActorRef installedFontsActorRef,
        string appDataPath,
        ISyncSetting syncSetting
        )
    {
        Logger.Info(logger, "SyncSupervisorActor Constructor");
        this.appDataPath = appDataPath;
        this.dbActorRef = dbActorRef;
        this.pubnubActor = pubnubActor;
        this.gqlActorRef = gqlActorRef;
        this.downloadActor = downloadActor;
        this.fontIOActorRef = fontIOActorRef;
        this.grpcServerActorRef = grpcActorRef;
        this.analyticsSupervisorActorRef = analyticsSupervisorActorRef;
        this.installedFontsActorRef = installedFontsActorRef;
        this.syncSetting = syncSetting;

        var fileIOActorProp = FileIOActor.GetProps(Context.System);
        this.fileIOActor = Context.ActorOf(fileIOActorProp, "FileIOActor");
        Become(NotInitialised);
    }

    #region Status Based Behaviors

    /// <summary>
    /// Only an initialise request is handled here; any other message is unhandled until
    /// initialisation starts.
    /// </summary>
    private void NotInitialised()
    {
        Receive<RequestInitialiseSyncModule>(HandleInitialise);
    }

    /// <summary>
    /// Leaves this state only when the database replies to CorrectJobStateRequest, whether or not
    /// that reply carries an error.
    /// </summary>
    private void Initialising()
    {
        Receive<CorrectJobStateResponse>(HandleCorrectJobStateResponse);
        //stash the message arrived during Initialising since we dont know when it got done
        ReceiveAny(StashMessage);
    }


    /// <summary>
    /// Runs on every entry, both after initialisation and after each StopSync, so a new sync
    /// session starts with all three flags false.
    /// </summary>
    private void Initialised()
    {
        isFirstTimeSyncFinishComplete = false;
        isFontInstallationStreamInProgress = false;
        isConsistencyFromOsToDbStartedOnce = false;

        Logger.Info(logger, "Ready to handle sync message");

        Receive<RequestInitialiseSyncModule>(HandleInitialiseWhileAlreadyInitialised);
        Receive<StartSync>(HandleStartSync);

        //Delay Consistency op until the force install installation has done
        Receive<StartConsistencyFromOsToDbIfRequired>(Ignore);

        ReceiveAsync<RequestAssetsState>(HandleAssetsStateRequest);

        //if sync not started and it receives any request to stop just response back
        Receive<StopSync>(_msg => Sender.Tell(new ResponseStopSyncComplete()));

        //if any sync related message comes after initialisation but before sync start
        Logger.Info(logger, "Unstashing All the messages that werer stashed during initialising");
        // Stashed messages are handled by the handlers registered above. For example, a StartSync
        // that arrived during Initialising starts syncing here.
        Stash.UnstashAll();

        //if no one asked for initialization just do nothing
        if (actorToNotify == null) return;
        actorToNotify.Tell(new ResponseInitialiseSyncModule());
        actorToNotify = null;
    }
    #endregion

    //Font installation started, Hold other process
    private void HandleFontInstallationStart(ResponseFontInstallationStart msg)
    {
        // The finish handler clears this flag and schedules the consistency check again.
        isFontInstallationStreamInProgress = true;

        installedFontsActorRef?.Tell(new HoldProcessing());
        osToDbConsistencyManager?.Tell(new HoldProcessing());
        fontConflictResolutionManager?.Tell(new HoldProcessing());
    }

    //Font installation finished, resume other process
    private void HandleFontInstallationFinish(ResponseFontInstallationFinish msg)
    {
        Logger.Info(logger, "Font installation stream finished with Count {Count} ", msg.ProcessedFontsCount);

        // Cleared before scheduling, so the check that fires five seconds later can pass this
        // guard.
        isFontInstallationStreamInProgress = false;

        //start os to db consistency now that the installation stream is over
        StartOsToDbConsistencyScheduler();

        //Let retry actor know file download is done, so it can start retrying failed font downloads
        retrySyncActor?.Tell(new ResetFailedFontsJobState(0));

        //Refresh Installed font list since new font has been installed
        if (msg.ProcessedFontsCount > 0)
        {
            // With a ProcessedFontsCount of 0 nothing new was installed, so the list is not
            // refreshed.
            Logger.Info(logger, "Font installation finished. Refreshing installed fonts list");
            installedFontsActorRef?.Tell(new RefreshAssetLocalList());
        }


        //resume other process
        osToDbConsistencyManager?.Tell(new ResumeProcessing());
        fontConflictResolutionManager?.Tell(new ResumeProcessing());
        installedFontsActorRef?.Tell(new ResumeProcessing());
    }

    /// <summary>
    /// Asks the database for the requested ids and maps each one to its state. An id without a
    /// database record maps to null. For example, ids [a, b] with only a stored give {a: state, b:
    /// null}. A database error is returned alone, without any data.
    /// </summary>
    private async Task HandleAssetsStateRequest(RequestAssetsState assetsStateRequest)
    {
        var message = new FindAssetsWithGivenIds(assetsStateRequest.VariationIds);
        // ReceiveAsync keeps this actor from processing other messages until the database answers.
        var response = await dbActorRef.Ask<ResponseAssetDetailsWithGivenIds>(message: message);

        if (response.Error != null)
        {
            Sender.Tell(new ResponseAssetsState(assetsStateRequest.Context, response.Error));
            return;
        }

        AssetState? GetAssetState(string assetId)
        {
            var assetDetails = response.Data.GetValueOrDefault(assetId);
            return assetDetails != null ? new AssetState(assetId, assetDetails.LocalState, assetDetails.RetryCount) : null;
        }

        var responseData = assetsStateRequest.VariationIds
            .ToDictionary(assetId => assetId, GetAssetState);

        Sender.Tell(new ResponseAssetsState(responseData, assetsStateRequest.Context));
    }


    /// <summary>
    /// Waits for the activation actor to reply before starting the installation stream, so
    /// installation follows the activation change.
    /// </summary>
    private async Task HandleFontActivationDeactivationRequestAsync(FontActivationDeactivationRequest request)
    {
        await activationDeactivationActorRef.Ask(request);
        StartFontInstallationStream();
    }

    /// <summary>
    /// The conflict check receives the current session's token, so StopSync can cancel it.
    /// </summary>
    private void HandleLocalAssetSyncFinish(ResponseLocalAssetSyncFinish msg)
    {
        osToDbConsistencyManager?.Tell(msg);
        fontConflictResolutionManager?.Tell(new StartConflictCheck(cancellationTokenSource.Token));
    }

    private void HandleRefreshSync(RefreshSync msg)
    {
        deltaSyncSupervisor.Tell(msg);
    }

    private void HandleStartDeltaSync(StartDelta msg)
    {
        deltaSyncSupervisor.Tell(msg);
    }

    /// <summary>
    /// Order matters: the new token and user id must exist before the children are built with them,
    /// and the children must exist before events are subscribed and the delta supervisor is
    /// initialised.
    /// </summary>
    private void HandleStartSync(StartSync startSync)
    {
        Logger.Info(logger, "[HandleStartSync] ");
        InitilizeSyncControllingVariable(startSync.GlobalUserId);
        InitializeAllSyncActor();
        SubscribeMessage();
        deltaSyncSupervisor?.Tell(new InitDeltaSyncSupervisor());
        Become(Syncing);
        Logger.Info(logger, "[HandleStartSync] Ready to take Message");
    }

    /// <summary>
    /// Unsubscribes first so no new events arrive, then cancels the shared token before stopping
    /// each child. The optional children are stopped only if they were created. The reply is sent
    /// after Become(Initialised), and StopSync is then answered directly by that state.
    /// </summary>
    private async Task HandleStopSync(StopSync stopSync)
    {
        Logger.Info(logger, "Stopping syncing");
        UnSubscribeMessage();
        await cancellationTokenSource.CancelAsync();

        await StopActor(activationDeactivationActorRef);
        await StopActor(deltaSyncSupervisor);
        await StopActor(fontInstallActorRef);
        if (osToDbConsistencyManager != null)
        {
            await StopActor(osToDbConsistencyManager);
        }
        if (fontConflictResolutionManager != null)
        {
            await StopActor(fontConflictResolutionManager);
        }
        if(retrySyncActor != null)
        {
            await StopActor(retrySyncActor);
        }

        cancellationTokenSource.Dispose();

        Logger.Info(logger, "Syncing stopped");
        Become(Initialised);
        Sender.Tell(new ResponseStopSyncComplete());
    }

    /// <summary>
    /// The CorrectJobStateResponse reply moves the actor to Initialised; the sender is recorded to
    /// receive the init response then.
    /// </summary>
    private void HandleInitialise(RequestInitialiseSyncModule a)
    {
        Become(Initialising);
        actorToNotify = Sender;
        dbActorRef.Tell(new CorrectJobStateRequest());
    }

    /// <summary>
    /// A repeated initialise request is answered at once, without a second database correction.
    /// </summary>
    private void HandleInitialiseWhileAlreadyInitialised(RequestInitialiseSyncModule a)
    {
        Sender.Tell(new ResponseInitialiseSyncModule());
    }

    private void StashMessage(object msg)
    {
        Logger.Info(logger, "Stashing message " + msg);
        Stash.Stash();
    }

    /// <summary>
    /// A failure is only logged. Initialisation still completes, so sync can start even when job
    /// states were not corrected.
    /// </summary>
    private void HandleCorrectJobStateResponse(CorrectJobStateResponse response)
    {
        if (response.Error != null)
        {
            Logger.Error(logger, "not able to update asset db so older record will not processed again");
        }

        Become(Initialised);
    }

    private void Ignore(Object message)
    {
        Logger.Info(logger, "Ignoring message " + message);
    }

    /// <summary>
    /// Needs both a finished first asset sync and no running installation stream. For example, if
    /// the timer fires while a stream is running, nothing happens here, and the stream's finish
    /// handler schedules the check again.
    /// </summary>
    private void HandleStartConsistencyFromOsToDbIfRequired(StartConsistencyFromOsToDbIfRequired a)
    {
        //if font installation is in progress do not proceed
        if (isFontInstallationStreamInProgress || !isFirstTimeSyncFinishComplete)
        {
            return;
        }

        //do it only once until sync stopped
        if (!isConsistencyFromOsToDbStartedOnce)
        {
            // The init message is sent before the start message, so the manager receives them in
            // that order.
            osToDbConsistencyManager?.Tell(new InitDeltaSyncOsToDbSupervisor());
            osToDbConsistencyManager?.Tell(new StartSyncFromOsToDb(cancellationTokenSource.Token));
            fontConflictResolutionManager?.Tell(new InitConflictResolutionManager());
            isConsistencyFromOsToDbStartedOnce = true;
        }
    }


    private void HandleSyncAssetsDetailWithInstalledFontsInfo(SyncAssetsDetailWithInstalledFontsInfo msg)
    {
        osToDbConsistencyManager?.Tell(msg);
    }

    private void StartFontInstallationStream()
    {
        fontInstallActorRef?.Tell(new StartFontInstallation());
    }

    /// <summary>
    /// The activation actor is created first because its reference is passed into the font install
    /// and conflict resolution managers.
    /// </summary>
    private void InitializeAllSyncActor()
    {
        activationDeactivationActorRef = CreateActor(ClientActivationAndDeactivationActor.GetProps(Context.System), nameof(ClientActivationAndDeactivationActor), true);

        fontInstallActorRef = CreateActor(
            FontInstallSupervisor.GetProps(
                Context.System,
                dbActorRef,
                gqlActorRef,
                downloadActor,
                fontIOActorRef,
                activationDeactivationActorRef,
                analyticsSupervisorActorRef,
                fileIOActor,
                appDataPath,
                globalUserId,
                cancellationTokenSource.Token),
            "FontInstallActor",
            true);

        var deltaSyncSupervisorProps = DeltaSyncSupervisor.GetProps(
            Context.System,
            pubnubActor,
            gqlActorRef,
            dbActorRef,
            analyticsSupervisorActorRef,
            globalUserId,
            cancellationTokenSource.Token);
        deltaSyncSupervisor = CreateActor(deltaSyncSupervisorProps, nameof(DeltaSyncSupervisor), true);

        if (syncSetting.EnableOsToDbConsistency)
        {
            // Created only when enabled in the settings; otherwise the field stays null.
            osToDbConsistencyManager = CreateActor(
                OsToDbConsistencyManager.GetProps(
                    Context.System,
                    installedFontsActorRef,
                    dbActorRef,
                    Self,
                    analyticsSupervisorActorRef,
                    fontIOActorRef,
                    globalUserId), nameof(OsToDbConsistencyManager), true);
        }

        if (syncSetting.EnableConflictResolution)
        {
            fontConflictResolutionManager = CreateActor(
                FontConflictResolutionManager.GetProps(
                    Context.System,
                    dbActorRef,
                    analyticsSupervisorActorRef,
                    activationDeactivationActorRef,
                    fontIOActorRef,
                    globalUserId), nameof(FontConflictResolutionManager), true);
        }

        // The retry actor exists only when RetryCount is above zero.
        if (syncSetting.RetryCount > 0)
        {
            retrySyncActor = CreateActor(RetrySyncActor.GetProps(Context.System, dbActorRef), nameof(RetrySyncActor), true);
        }
    }

    /// <summary>
    /// Disposes the previous source and creates a new one, so each session's children get a fresh,
    /// uncancelled token.
    /// </summary>
    private void InitilizeSyncControllingVariable(string globalUserId)
    {
        this.globalUserId = globalUserId;
        cancellationTokenSource.Dispose();
        cancellationTokenSource = new CancellationTokenSource();
    }

    /// <summary>
    /// The content of the change is not read; any asset change simply starts the installation
    /// stream again.
    /// </summary>
    private Task HandleAssetDetailChangeAsync(ForwardMessage<AssetDetailChange> message)
    {
        Logger.Info(logger, "HandleAssetDetailChangeAsync");
        // Only install fonts in first run and not update local so we do not need to check more
        StartFontInstallationStream();

        return Task.CompletedTask;
    }

    public static Props GetProps(
        ActorSystem actorSystem,
        IActorRef gqlActorRef,
        IActorRef dbActorRef,
        IActorRef pubnubActor,
        IActorRef downloadActor,
        IActorRef fontIOIpcClientActorRef,
        IActorRef grpcActorRef,
        IActorRef analyticsSupervisorActorRef,
        IActorRef installedFontsActorRef,
        string appDataPath
    )
    {
        // Akka.DependencyInjection supplies the ISyncSetting constructor argument, which is not
        // passed here, from the service provider.
        return DependencyResolver.For(actorSystem).Props<SyncSupervisorActor>(
            gqlActorRef,
            dbActorRef,
            pubnubActor,
            downloadActor,
            fontIOIpcClientActorRef,
            grpcActorRef,
            analyticsSupervisorActorRef, installedFontsActorRef, appDataPath);
    }

    /// <summary>
    /// Also cancels any pending scheduled consistency message, so none is delivered after the actor
    /// stops.
    /// </summary>
    protected override void PostStop()
    {
        UnSubscribeMessage();
        cancellationTokenSource.Dispose();
        consistencyFromOsToDbCancelable?.Cancel();
        Logger.Info(logger, "Sync Supervisor stopped");
        base.PostStop();
    }


    /// <summary>
    /// The database actor pushes asset collection changes and the gRPC server pushes font operation
    /// status responses to this actor until UnSubscribeMessage runs.
    /// </summary>
    private void SubscribeMessage()
    {
        dbActorRef.Tell(new SubscribeMessage("AssetCollectionChangeEvent", Self));
        grpcServerActorRef.Tell(new SubscribeMessage(FONT_ACTIVATION_DEACTIVATION_RESPONSE, Self));
    }

    private void UnSubscribeMessage()
    {
        grpcServerActorRef.Tell(new UnSubscribeMessage(FONT_ACTIVATION_DEACTIVATION_RESPONSE, Self));
        dbActorRef.Tell(new UnSubscribeMessage("AssetCollectionChangeEvent", Self));
    }


    private void HandleSendSyncErrorMessageToClient(SendSyncErrorMessageToClient message)
    {
        // Sync errors go up to the parent actor unchanged.
        Context.Parent.Tell(message);
    }

    /// <summary>
    /// The flag is set before scheduling so the delayed consistency check can pass its first guard;
    /// the installation stream starts at once.
    /// </summary>
    private void HandleResponseAssetSyncFinish(ResponseAssetSyncFinish msg)
    {
        isFirstTimeSyncFinishComplete = true;
        Context.Parent.Tell(msg);
        StartFontInstallationStream();
        StartOsToDbConsistencyScheduler();
    }

    //this give all other task may be comming to os folder to finish first
    private void StartOsToDbConsistencyScheduler()
    {
        // Cancels any pending timer, so rapid calls fire only once, five seconds after the last
        // call. For example, calls at 0 s and 3 s give a single message at 8 s.
        consistencyFromOsToDbCancelable?.Cancel();
        consistencyFromOsToDbCancelable = Context.System.Scheduler.ScheduleTellOnceCancelable(
            TimeSpan.FromSeconds(5),
            Self, new StartConsistencyFromOsToDbIfRequired(),
            Self
        );
    }

    // only for identification of message for scheduler
    class StartConsistencyFromOsToDbIfRequired { }
}
