/*
 * Drives font sync for one user as a state machine that allows at most one sync run at a time.
 * Until an init message arrives, every message is stashed; init subscribes to the user's PubNub
 * channel and message types, starts a repeating RefreshSync timer, replays the stash and asks
 * itself for a first full sync. RefreshSync leads to a full sync, while PubNub sync messages and
 * StartDelta lead to a delta sync run by the child worker. A request that arrives during a run is
 * remembered as one pending run and started when the worker reports it has finished; a full
 * request overrides a pending delta. Channel reconnects trigger a debounced refresh.
 */
using System.Collections.Immutable;
using Akka.Actor;
using Akka.DependencyInjection;
using Akka.Event;
using Quanero.Pubnub.Actor.Message;
using Quanero.Pubnub.Model;
using Quanero.Sharable.Common.Abstract;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.DatabaseActor.Asset;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.MainController;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.Module.Sync;
using Quanero.Sharable.Common.ActorMessage.ResponseMessage.Module.Sync;
using Quanero.Sharable.Common.ActorMessage.ResponseMessage.DatabaseActor.Asset;
using Quanero.Sharable.Common.Constants;
using Quanero.Sharable.Common.DataModal.Configurations.ConsistencyWatcher;
using Quanero.Sharable.Common.Helper;
using Quanero.Sharable.Common.Interface;
using Quanero.Sharable.Common.Message;
using Quanero.Sharable.DebounceAndSkewHandler;

namespace Quanero.Sync;

public class DeltaSyncSupervisor : QuaneroSupervisorReceiveActor, IWithUnboundedStash
{
    readonly ILoggingAdapter logger = Context.GetLogger();
    readonly IActorRef syncWorker;
    readonly IActorRef pubnubActor;
    readonly IActorRef dbActor;
    readonly CancellationToken token;
    readonly string globalUserId;
    readonly ConsistencyWatcherConfigOptions consistencyWatcherConfig;
    ICancelable cancelableConsistencyWatcher;
    readonly string channelToSubscribe;
    readonly IDebounceAndSkewHandler debounceAndSkewHandler;
    /// <summary>
    /// Captured in the constructor so the debounce callback can send to this actor without reading
    /// Self from outside message handling.
    /// </summary>
    readonly IActorRef selfActorRef;
    /// <summary>
    /// Set on a channel disconnect so that only the first reconnect after it triggers a refresh.
    /// </summary>
    bool isWaitingForPubnubChannelToReformTheConnection = false;

    public IStash Stash { get; set; }

    public DeltaSyncSupervisor(
        IAppConfigManager appConfigManager,
        IDebounceAndSkewHandler debounceAndSkewHandler,
        IActorRef pubnubActor,
        IActorRef gqlActor,
        IActorRef dbActor,
        IActorRef analyticsSupervisorActorRef,
        string userId,
        CancellationToken token
    )
    {
        this.pubnubActor = pubnubActor;
        this.dbActor = dbActor;
        this.token = token;
        this.debounceAndSkewHandler = debounceAndSkewHandler;
        globalUserId = userId;
        consistencyWatcherConfig = appConfigManager.GetConsistencyWatcherConfigOptions();
        // The channel name is the fixed prefix joined to the user id; status messages for any
        // other channel are ignored.
        channelToSubscribe = "MOSAIC" + globalUserId;
        selfActorRef = Self;
        
        var syncWorkerActorProps = SyncWorkerActor.GetProps(Context.System, gqlActor, dbActor, analyticsSupervisorActorRef, userId);
        syncWorker = CreateActor(syncWorkerActorProps, nameof(SyncWorkerActor),true);

        
        // Start stashing until the init message arrives, so nothing is handled before
        // subscriptions and the timer exist.
        Become(NotInitialised);
    }

    #region States
    
    void NotInitialised()
    {
        Receive<InitDeltaSyncSupervisor>(HandleInit);
        ReceiveAny(StashMessage);
    }
    
    void Idle()
    {
        Receive<ForwardMessage<List<object>>>(StartDeltaSyncFromPubNub);
        ReceiveAsync<RefreshSync>(StartFullSync);
        Receive<ForwardMessage<PubnubStatus>>(HandlePubnubStatusMessage);
        Receive<StartDelta>(StartDeltaSync);
    }

    void Syncing()
    {
        // A refresh during a run is not started at once; it becomes the single pending run after
        // the current one finishes.
        Receive<RefreshSync>(MoveToWaitingToStartFullSync);
        Receive<ForwardMessage<List<object>>>(MoveToWaitingToStartDeltaSync);
        Receive<ForwardMessage<PubnubStatus>>(HandlePubnubStatusMessage);
        Receive<ResponseAssetSyncFinish>(HandleSyncFinish);
        Receive<StartDelta>(MoveToWaitingToStartDeltaSync);
        // The worker's errors are for the client; the sync supervisor passes them on.
        Receive<SendSyncErrorMessageToClient>(msg => Context.Parent.Tell(msg));
    }

    void WaitingToStartDeltaSync()
    {
        Receive<RefreshSync>(MoveToWaitingToStartFullSync);
        Receive<ForwardMessage<PubnubStatus>>(HandlePubnubStatusMessage);
        // The finish of the current run starts the pending delta sync; that sync reports its start
        // to the parent, and its own finish reaches the parent through the Syncing state.
        Receive<ResponseAssetSyncFinish>(StartDeltaSync);
        // A delta is already pending, so further delta triggers collapse into it.
        Receive<StartDelta>(DoNothing);
        Receive<SendSyncErrorMessageToClient>(msg => Context.Parent.Tell(msg));
    }

    void WaitingToStartFullSync()
    {
        Receive<ForwardMessage<PubnubStatus>>(HandlePubnubStatusMessage);
        // When the current run finishes the pending full sync starts; delta and refresh triggers
        // are dropped while waiting because the full sync covers them.
        ReceiveAsync<ResponseAssetSyncFinish>(StartFullSync);
        Receive<RefreshSync>(DoNothing);
        Receive<StartDelta>(DoNothing);
        Receive<SendSyncErrorMessageToClient>(msg => Context.Parent.Tell(msg));
    }
    
    void DoNothing(object _)
    {
        
    }
    void StashMessage(object _) => Stash.Stash();

    #endregion

    #region HandlerMessage

    void HandlePubnubStatusMessage(ForwardMessage<PubnubStatus> msg)
    {
        logger.Info($"Delta Sync Supervisor Received PubnubStatus Change Message {msg.Content.StatusCode}");
       if (!msg.Content.ChannelList.Contains(channelToSubscribe))
       {
           return;
       }

        switch (msg.Content.IsConnected)
        {
            // Repeated disconnect statuses while already waiting only log the first break.
            case false when !isWaitingForPubnubChannelToReformTheConnection:
                logger.Info("Sync Pubnub Channel Connectivity Break");
                isWaitingForPubnubChannelToReformTheConnection = true;
                break;
            case true when isWaitingForPubnubChannelToReformTheConnection:
                logger.Info("Sync Pubnub Channel Connectivity Is Back");
                isWaitingForPubnubChannelToReformTheConnection = false;
                // Only a reconnect after a recorded break schedules a refresh; connected statuses
                // without a prior break do nothing.
                debounceAndSkewHandler.HandleDebounceAndSkew(() => selfActorRef.Tell(new RefreshSync()));
                break;
        }
    }

    async Task StartFullSync(object _)
    {
        Context.Parent.Tell(new ResponseAssetSyncStart());
        logger.Info("Moving To Full Syncing State");
        // The state changes before the await, and because the handler is registered with
        // ReceiveAsync the mailbox is suspended until the database reset completes, so later
        // messages are handled in the Syncing state.
        Become(Syncing);
        await dbActor.Ask<ResponseResetFailedFontsJobState>(new ResetFailedFontsJobState(0));
        syncWorker.Tell(new StartFullSyncFromServerRequest(token));
    }

    void StartDeltaSync(object a)
    {
        Context.Parent.Tell(new ResponseAssetSyncStart());
        logger.Info("Moving To Delta Syncing State");
        Become(Syncing);
        // Locally triggered delta syncs carry an empty correlation id, unlike those started from a
        // PubNub message.
        syncWorker.Tell(new StartDeltaSync(token, string.Empty));
    }

    void StartDeltaSyncFromPubNub(ForwardMessage<List<object>> message)
    {
        // The correlation id read from the PubNub message is passed to the worker so this run can
        // be linked to that message.
        var correlationId = PubNubMessageHelper.GetCorrelationIdFromPubNubMessage(message, logger);
        Context.Parent.Tell(new ResponseAssetSyncStart());
        logger.Info("Moving To Delta Syncing State");
        Become(Syncing);
        syncWorker.Tell(new StartDeltaSync(token, correlationId));
    }

    void HandleSyncFinish(ResponseAssetSyncFinish msg)
    {
        logger.Info("Moving To Idle State");
        Become(Idle);
        // The finish message is forwarded so the parent sees the end of every run that it saw
        // start.
        Context.Parent.Tell(msg);
    }

    void MoveToWaitingToStartDeltaSync(object  a)
    {
        logger.Info("Moving To waiting for delta sync state");
        Become(WaitingToStartDeltaSync);
    }

    void MoveToWaitingToStartFullSync(object a)
    {
        logger.Info("Moving To waiting to start full sync state");
        Become(WaitingToStartFullSync);
    }
    
    void HandleInit(InitDeltaSyncSupervisor msg)
    {
        SubscribeMessage();
        StartSyncServiceConsistencyWatcher(
            consistencyWatcherConfig.ConsistencyCheckDelay,
            consistencyWatcherConfig.ConsistencyCheckInterval,
            new RefreshSync()
        );
        // Unstashed messages are put ahead of new mail but are handled only after this handler
        // returns, so they already see the Idle state set on the next line.
        Stash.UnstashAll();
        Become(Idle);
        // This refresh is queued behind the unstashed messages, so the first full sync does not
        // wait for the timer's first delay.
        Self.Tell(new RefreshSync());

    }
    
    #endregion


    #region CustomActorLifeCycle

    void StartSyncServiceConsistencyWatcher(int firstDelayTime, int intervalTime, object message)
    {
        // Delay and interval are in seconds; with a delay of 30 and an interval of 300 the first
        // RefreshSync arrives after 30 seconds and then every 300 seconds, sent with no sender.
        cancelableConsistencyWatcher = Context.System.Scheduler.ScheduleTellRepeatedlyCancelable(
            TimeSpan.FromSeconds(firstDelayTime),
            TimeSpan.FromSeconds(intervalTime),
            Self,
            message,
            ActorRefs.NoSender);
    }

    void SubscribeMessage()
    {
        pubnubActor.Tell(new SubscribePubnubChannel(channelToSubscribe));
        pubnubActor.Tell(new SubscribeMessage(PubnubMessageType.SYNC_FONTS, Self));
        pubnubActor.Tell(new SubscribeMessage(PubnubMessageType.UNSYNC_FONTS, Self));
        pubnubActor.Tell(new SubscribeMessage(PubnubMessageType.STATUS_CHANGED, Self));
    }

    void UnSubscribeMessage()
    {
        pubnubActor.Tell(new UnsubscribePubnubChannel(channelToSubscribe));
        pubnubActor.Tell(new UnSubscribeMessage(PubnubMessageType.SYNC_FONTS, Self));
        pubnubActor.Tell(new UnSubscribeMessage(PubnubMessageType.UNSYNC_FONTS, Self));
        pubnubActor.Tell(new UnSubscribeMessage(PubnubMessageType.STATUS_CHANGED, Self));
    }

    /// <summary>
    /// Undoes every subscription made at init and stops the timer so no RefreshSync is scheduled
    /// for this actor after it stops.
    /// </summary>
    protected override void PostStop()
    {
        UnSubscribeMessage();
        cancelableConsistencyWatcher?.Cancel();
        base.PostStop();
    }
    #endregion
    
    public static Props GetProps(
        ActorSystem actorSystem,
        IActorRef pubnubActor,
        IActorRef gqlActor,
        IActorRef dbActor,
        IActorRef analyticsSupervisorActorRef,
        string userId,
        CancellationToken token)
    {
        return DependencyResolver.For(actorSystem)
            .Props<DeltaSyncSupervisor>(pubnubActor, gqlActor, dbActor, analyticsSupervisorActorRef, userId, token);
    }
}
