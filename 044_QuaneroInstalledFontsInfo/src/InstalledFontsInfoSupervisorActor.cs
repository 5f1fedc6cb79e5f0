/*
 * Coordinates requests for the installed font list by forwarding them to a child
 * InstalledFontsActor and switching between not-initialised, idle, processing and hold behaviours.
 * Until initialisation every message is stashed, and the initialise request replays them in idle.
 * Requests arriving while busy are stashed once per Id, tracked in assetIdSet, and replayed
 * together when a run finishes or a delayed resume fires. A run ends with a sync-finish, the last
 * page of a list response or a font IO crash, and each is reported to the parent. Asset-change
 * events and resume requests are debounced with cancelable scheduler timers.
 */
using System;
using System.Collections.Generic;
using Akka.Actor;
using Akka.Event;
using Akka.DependencyInjection;
using Quanero.InstalledFontsInfo.Message;
using Quanero.Sharable.Common.Abstract;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.FontIoIpcClientActor;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.MainController;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.Module.InstalledFontsInfo;
using Quanero.Sharable.Common.Message;
using Quanero.Sharable.Common.ActorMessage.RequestMessage;
using Quanero.InstalledFontsInfo.Enums;

namespace Quanero.InstalledFontsInfo;

public partial class InstalledFontsInfoSupervisorActor : QuaneroSupervisorReceiveActor, IWithUnboundedStash
{
    public IStash Stash { get; set; } = null!;
    
    private readonly ILoggingAdapter logger = Context.GetLogger();
    
    private readonly IActorRef fontIOIpcClientActorRef;
    private readonly IActorRef installedFontsActorRef;
    
    /// <summary>
    /// Ids whose message is already stashed; emptied whenever the stash is replayed, so a later
    /// message with the same Id can be stashed again.
    /// </summary>
    private ISet<string> assetIdSet = new HashSet<string>();
    
    /// <summary>
    /// Mirrors the behaviour last set through the Move methods and decides where
    /// HandleQueueInCaseOfProcessingFinish goes next.
    /// </summary>
    private InstalledFontsInfoSupervisorState currentState = InstalledFontsInfoSupervisorState.NotInitialised;
    
    private const int AssetStateChangeEventDebouceTimeInSec = 60;
    private const int ResumeProcessingDebouceTimeInSec = 30;
    
    private ICancelable? refreshRequestCancelable;
    private ICancelable? resumeProcessingCancelable;
    /// <summary>
    /// True from MoveToProcessing until a run finishes, independent of currentState, so a resume
    /// can return to processing if the child is still working.
    /// </summary>
    private bool isProcessing = false;
    
    public InstalledFontsInfoSupervisorActor(IActorRef fontIOIpcClientActorRef, IActorRef dbActorRef, IActorRef grpcActorRef)
    {
        this.fontIOIpcClientActorRef = fontIOIpcClientActorRef;
        // The child gets the gRPC, font IO and database references; this actor keeps only the font
        // IO reference, for crash subscriptions.
        installedFontsActorRef = CreateActor(InstalledFontsActor.GetProps(Context.System, grpcActorRef, fontIOIpcClientActorRef, dbActorRef), "InstalledFontsActor");
        Become(NotInitialised);
    }
    
    private void NotInitialised()
    {
        Receive<RequestInitialiseInstalledFontsInfoModule>(HandleInitialize);
        // Every other message, list requests included, is kept here and replayed by
        // HandleInitialize.
        ReceiveAny(StashMessage);
    }
    
    private void Idle()
    {
        Receive<RefreshAssetLocalList>(HandleRefreshAssetList);
        Receive<AssetLocalListRequest>(HandleLocalListRequest);
        Receive<InstalledAssetStateChange>(HandleInstalledAssetStateChangeMessage);
        Receive<Quanero.Sharable.Common.ActorMessage.RequestMessage.InstalledFontsInfo.HoldProcessing>(MoveToHold);
        // Other messages in idle are logged and dropped, not stashed.
        ReceiveAny(Ignore);
    }

    private void StashMessage(object o)
    {
        // Stashes the message currently being handled, so it only works inside a receive handler.
        Stash.Stash();
    }

    private void MoveToHold(object o)
    {
        currentState = InstalledFontsInfoSupervisorState.Hold;
        Become(Hold);
    }
    
    private void MoveToIdle(object o)
    {
        currentState = InstalledFontsInfoSupervisorState.Idle;
        Become(Idle);
    }
    
    private void MoveToProcessing(object o)
    {
        isProcessing = true;
        currentState = InstalledFontsInfoSupervisorState.Processing;
        Become(Processing);
    }
    
    private void Ignore(object message)
    {
        logger.Info("Ignoring message " + message.GetType().Name);
    }

    private void QueueRefreshAssetList(RefreshAssetLocalList msg) => AddToQueue(msg.Id);
    private void QueueLocalListRequest(AssetLocalListRequest msg) => AddToQueue(msg.Id);
    
    private void HandleRefreshAssetList(RefreshAssetLocalList msg)
    {
        logger.Info("[InstalledFontsInfoSupervisorActor::HandleRefreshAssetList] Refreshing asset list");
        // Only a refresh subscribes to font IO crash notifications; HandleSyncFinish removes the
        // subscription.
        fontIOIpcClientActorRef.Tell(new SubscribeMessage(FontIOCrashedRequestMessage.MessageType, Self));
        installedFontsActorRef.Forward(msg);
        MoveToProcessing(msg);
    }
    
    private void HandleLocalListRequest(AssetLocalListRequest msg)
    {
        logger.Info("[InstalledFontsInfoSupervisorActor::HandleLocalListRequest] Requesting asset list");
        installedFontsActorRef.Forward(msg);
        MoveToProcessing(msg);
    }

    private void QueueHeldRefreshAssetList(RefreshAssetLocalList msg) => AddToQueue(msg.Id);

    private void QueueHeldLocalListRequest(AssetLocalListRequest msg) => AddToQueue(msg.Id);
    
    /// <summary>
    /// Debounces resume requests: each call cancels the pending timer, so calls at 0 s and 10 s
    /// yield one ResumeProcessingAfterDelay at 40 s.
    /// </summary>
    private void StartScheduledResumeProcessing(object o)
    {
        resumeProcessingCancelable?.Cancel();
        resumeProcessingCancelable = Context.System.Scheduler.ScheduleTellOnceCancelable(
            TimeSpan.FromSeconds(ResumeProcessingDebouceTimeInSec), 
            Self, 
            new ResumeProcessingAfterDelay(), 
            Self
        );
    }
    
    private void HandleResumeProcessing(ResumeProcessingAfterDelay msg)
    {
        resumeProcessingCancelable = null;
        logger.Info("[InstalledFontsInfoSupervisorActor::HandleResumeProcessing] Resuming processing");
        // Goes back to processing if the child's run has not finished, otherwise to idle.
        HandleQueue(msg, isProcessing ? InstalledFontsInfoSupervisorState.Processing : InstalledFontsInfoSupervisorState.Idle);
    }
    
    private void AddToQueue(string id)
    {
        logger.Info($"[InstalledFontsInfoSupervisorActor::AddToQueue] Adding asset id {id} to queue");
        
        // A duplicate Id is not stashed, so that message is dropped: two requests with the same Id
        // while busy leave one stashed copy.
        if (!assetIdSet.Contains(id))
        {
            logger.Info("[InstalledFontsInfoSupervisorActor::AddToQueue] Stashing message with id " + id);
            Stash.Stash();
        }
        assetIdSet.Add(id);
    }

    private void HandleQueue(object? msg, InstalledFontsInfoSupervisorState nextState)
    {
        logger.Info("[InstalledFontsInfoSupervisorActor::HandleQueue] Handling queue while queue has messages " + string.Join(",", assetIdSet));
        // Unstashed messages go to the front of the mailbox but are handled only after this
        // handler returns, so by the behaviour chosen below.
        Stash.UnstashAll();
        assetIdSet.Clear();

        switch (nextState)
        {
            case InstalledFontsInfoSupervisorState.Idle:
                MoveToIdle(msg);
                break;
            case InstalledFontsInfoSupervisorState.Processing:
                MoveToProcessing(msg);
                break;
            case InstalledFontsInfoSupervisorState.Hold:
                MoveToHold(msg);
                break;
            default:
                logger.Error($"[InstalledFontsInfoSupervisorActor::HandleQueue] Invalid state {nextState}");
                break;
        }
    }

    private void HandleQueueInCaseOfProcessingFinish(object? msg)
    {
        isProcessing = false;
        // A finish while not processing, such as during hold, keeps the current state but still
        // replays the stash.
        if (currentState == InstalledFontsInfoSupervisorState.Processing)
        {
            HandleQueue(msg, InstalledFontsInfoSupervisorState.Idle);
        }
        else
            HandleQueue(msg, currentState);
    }

    private void HandleInstalledAssetStateChangeMessage(InstalledAssetStateChange o)
    {
        // A burst of changes at 0, 10 and 20 s cancels the first two timers and sends one
        // RefreshAssetLocalList to itself at 80 s.
        refreshRequestCancelable?.Cancel();
        refreshRequestCancelable = Context.System.Scheduler.ScheduleTellOnceCancelable(
            TimeSpan.FromSeconds(AssetStateChangeEventDebouceTimeInSec), 
            Self, 
            new RefreshAssetLocalList(), 
            Self
        );
    }
    
    private void HandleFontIoCrash(object o)
    {
        // A crash ends the run as a failed sync, reported to the parent like a normal finish.
        var response = new ResponseLocalAssetSyncFinish(false);
        Context.Parent.Tell(response);
        HandleQueueInCaseOfProcessingFinish(response);
    }

    private void HandleResponseAssetLocalList(ResponseLocalAssetList msg)
    {
        Context.Parent.Tell(msg);
        // Each page goes to the parent; only the last page, with no next page available, ends the
        // run.
        if (!msg.Assets.IsNextPageAvailable)
        {
            HandleQueueInCaseOfProcessingFinish(msg);
        }
    }

    private void HandleSyncFinish(ResponseLocalAssetSyncFinish msg)
    {
        fontIOIpcClientActorRef.Tell(new UnSubscribeMessage(FontIOCrashedRequestMessage.MessageType, Self));
        Context.Parent.Forward(msg);
        HandleQueueInCaseOfProcessingFinish(msg);
    }
    
    private void HandleInitialize(RequestInitialiseInstalledFontsInfoModule msg)
    {
        // The child is told to initialise before the stashed requests are replayed and forwarded
        // to it from idle.
        installedFontsActorRef.Tell(new InitInstalledFontsActor());
        Stash.UnstashAll();
        MoveToIdle(msg);
    }
    
    private void HandleHoldProcessing(Quanero.Sharable.Common.ActorMessage.RequestMessage.InstalledFontsInfo.HoldProcessing msg)
    {
        logger.Info("[InstalledFontsInfoSupervisorActor::Hold] Received HoldProcessing message");

        // Clearing the pending resume stops an earlier timer from ending the hold.
        resumeProcessingCancelable?.Cancel();
        resumeProcessingCancelable = null;
    }

    protected override void PostStop()
    {
        // Drops the crash subscription and both timers so none of them keeps targeting the stopped
        // actor.
        fontIOIpcClientActorRef.Tell(new UnSubscribeMessage(FontIOCrashedRequestMessage.MessageType, Self));
        resumeProcessingCancelable?.Cancel();
        refreshRequestCancelable?.Cancel();
        base.PostStop();
    }
    
    public static Props GetProps(ActorSystem actorSystem, IActorRef fontIOActorRef, IActorRef dbActorRef, IActorRef grpcActorRef)
    {
        // The resolver passes the three references to the constructor in this order.
        return DependencyResolver.For(actorSystem).Props<InstalledFontsInfoSupervisorActor>(fontIOActorRef, dbActorRef, grpcActorRef);
    }
}
