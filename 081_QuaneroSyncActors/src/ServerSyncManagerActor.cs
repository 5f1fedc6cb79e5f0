/*
 * Drives server sync for one user as a three-state Akka actor (Idle, Active and Running), each a
 * Become behavior that publishes its status to the sync context and the pub-sub actor. StartSync
 * stores the user id, creates the ingestion and activation children, subscribes to the user's
 * PubNub channel and, from Idle, moves to Active and dispatches a full sync. Triggers are PubNub
 * sync or unsync signals through a cool-down queue, a jittered single-shot timer, network or
 * PubNub recovery, and RefreshSync. Each becomes a StartFullSync or StartDeltaSync message sent to
 * itself. In Active these are forwarded to the ingestion child and the actor enters Running, where
 * further triggers merge into one queued request until WorkerStreamCompleted. StopSync cancels the
 * shared token, stops the children and returns to Idle.
 */
using System.Globalization;
using Akka.Actor;
using Akka.Event;
using Microsoft.Extensions.Options;
using Quanero.OfflineMode.Contracts.ActorMessages;
using Quanero.Pubnub.Contracts.ActorMessages;
using Quanero.Pubnub.Contracts.Constants;
using Quanero.Shareable.Actors.Abstract;
using Quanero.Shareable.Contracts.Configurations;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Contracts.Messages;
using Quanero.Shareable.Core.Extensions;
using Quanero.Sync.Contracts.ActorMessages;
using Quanero.Sync.Contracts.Config;
using Quanero.Sync.Contracts.Enums;
using Quanero.Sync.Contracts.Interfaces;
using Quanero.Sync.Contracts.Models;
namespace Quanero.Sync.Actors;

public partial class ServerSyncManagerActor : QuaneroSupervisorReceiveActor, IWithTimers, IDisposable
{
    /// <summary>
    /// Payload methods that may trigger a sync from a PubNub message, matched case-insensitively in
    /// OnCoolDownEmit; any other method is dropped.
    /// </summary>
    private static readonly HashSet<string> _syncUnsyncMethods = new(StringComparer.OrdinalIgnoreCase)
    {
        PubnubMessageConstants.SyncFonts,
        PubnubMessageConstants.UnsyncFonts
    };
    public ITimerScheduler? Timers { get; set; }
    private readonly IActionActorWrapper _actionActorWrapper;
    private readonly IJsonParser _jsonParser;
    private readonly IActorRef _pubSubActor;
    private readonly IActorRef _pubnubActorRef;
    private readonly IUtilityActorsProvider _utilityActorsProvider;
    private readonly ISyncContext _syncContext;
    private readonly SyncConfig _syncConfig;
    private readonly IActorRef _coolDownQueueActor;
    private readonly IActorRef _offlineStateActor;
    private readonly IActorRef _self;
    private readonly ILoggingAdapter _logger = Context.GetLogger();
    /// <summary>
    /// PubNub messages pass through the cool-down queue with this 10-second period before
    /// OnCoolDownEmit receives them.
    /// </summary>
    private readonly CoolDownQueueConfig _coolDownConfig = new()
    {
        CoolDownPeriod = TimeSpan.FromSeconds(10)
    };
    private IActorRef? _ingestionActor;
    private IActorRef? _activationActor;
    private string? _userId;
    /// <summary>
    /// Result of the most recent finished stream, passed to the sync context on each status publish
    /// and cleared when returning to Idle.
    /// </summary>
    private LastScanResult? _lastScanResult;
    /// <summary>
    /// The single pending request collected while Running; None means nothing is waiting.
    /// </summary>
    private SyncRequestType _queuedRequest;
    /// <summary>
    /// One token source shared by every sync dispatched until CancelCurrentSync cancels, disposes
    /// and clears it; the next dispatch then creates a fresh one.
    /// </summary>
    private CancellationTokenSource? _currentSyncCts;
    private ServerSyncStreamStatus _state;
    private DateTimeOffset _stateChangedAt;
    private string? _pubnubSyncChannel;
    private const string ScheduledSyncTimerKey = "scheduled-delta-sync";
    /// <summary>
    /// Both flags start true, so scheduling uses the default interval with the timer enabled until
    /// a status event says otherwise.
    /// </summary>
    private bool _isNetworkOnline = true;
    private bool _isPubnubConnected = true;
    public ServerSyncManagerActor(
        IActionActorWrapper actionActorWrapper,
        IActorDependencyResolver actorDependencyResolver,
        IUtilityActorsProvider utilityActorsProvider,
        IOptions<SyncConfig> syncConfigOptions,
        IJsonParser jsonParser,
        ISyncContext syncContext,
        IActorRef pubSubActor)
        : base(actionActorWrapper)
    {
        _actionActorWrapper = actionActorWrapper;
        _pubSubActor = pubSubActor;
        _pubnubActorRef = actorDependencyResolver.GetRequiredActor(ActorRegistry.PubnubSubActor);
        _offlineStateActor = actorDependencyResolver.GetRequiredServiceActor(ActorRegistry.OfflineStateActor);
        _utilityActorsProvider = utilityActorsProvider;
        _syncContext = syncContext;
        _syncConfig = syncConfigOptions.Value;
        // Kept as a field so the helpers and the cool-down callback send to this actor through a
        // stored reference.
        _self = Self;
        _coolDownQueueActor = CreateCoolDownQueueActor();
        _jsonParser = jsonParser;
        // Network and PubNub status subscriptions last for the actor's whole life; PostStop sends
        // the matching unsubscribes.
        _offlineStateActor.Tell(new SubscribeToNetworkStatusChangedEvent(Self));
        _pubnubActorRef.Tell(new SubscribePubnubStatusChange(Self));
        // Starts in Idle without publishing, so no status change is announced at creation.
        SwitchToIdle(publishStatusChangeMessage: false);
    }
    /// <summary>
    /// Clears the last scan result before publishing, so an Idle status carries none, and cancels
    /// the scheduled tick so no timer fires while idle.
    /// </summary>
    private void SwitchToIdle(bool publishStatusChangeMessage = true)
    {
        _lastScanResult = null;
        _state = ServerSyncStreamStatus.Idle;
        _stateChangedAt = DateTimeOffset.UtcNow;
        if (publishStatusChangeMessage)
        {
            PublishServerSyncStreamStatusChanged();
        }
        Timers?.Cancel(ScheduledSyncTimerKey);
        Become(IdleState);
    }
    /// <summary>
    /// Each switch into Active starts a fresh single-shot delta timer; entering Running does not
    /// cancel it, but a tick that arrives then is only queued.
    /// </summary>
    private void SwitchToActive()
    {
        _state = ServerSyncStreamStatus.Active;
        _stateChangedAt = DateTimeOffset.UtcNow;
        PublishServerSyncStreamStatusChanged();
        ReschedulePeriodicDeltaSync();
        Become(ActiveState);
    }
    private void SwitchToRunning()
    {
        _state = ServerSyncStreamStatus.Running;
        _stateChangedAt = DateTimeOffset.UtcNow;
        PublishServerSyncStreamStatusChanged();
        Become(RunningState);
    }
    /// <summary>
    /// Only records the network and PubNub flags here; no timer is rescheduled and no sync is
    /// triggered until StartSync.
    /// </summary>
    private void IdleState()
    {
        Receive<StartSync>(HandleStartSync);
        ReceiveAsync<StopSync>(HandleStopSyncAsync);
        Receive<GetServerSyncStreamStatus>(HandleGetServerSyncStreamStatus);
        Receive<NetworkStatusChangedEvent>(_ => _isNetworkOnline = _.IsOnline);
        Receive<PubNubStatusChanged>(_ => _isPubnubConnected = _.Status.IsConnected);
        ReceiveAny(Ignore);
    }
    /// <summary>
    /// Waiting for a trigger: PubNub sync/unsync signals (through the cool-down queue), the
    /// scheduled tick, network or PubNub coming back, and RefreshSync each start a sync at once.
    /// </summary>
    private void ActiveState()
    {
        Receive<StartSync>(HandleStartSync);
        ReceiveAsync<StopSync>(HandleStopSyncAsync);
        Receive<GetServerSyncStreamStatus>(HandleGetServerSyncStreamStatus);
        Receive<NetworkStatusChangedEvent>(HandleNetworkStatusChanged);
        Receive<PubNubStatusChanged>(HandlePubNubStatusChanged);
        Receive<PubNubMessageReceived>(message => _coolDownQueueActor.Tell(message));
        Receive<ScheduledDeltaSyncTick>(_ =>
        {
            DispatchSyncRequest(SyncRequestType.Delta);
            // The timer is single-shot, so each tick must schedule the next one.
            ReschedulePeriodicDeltaSync();
        });
        Receive<DispatchRequest>(message => DispatchSyncRequest(message.RequestType));
        Receive<RefreshSync>(_ => DispatchSyncRequest(SyncRequestType.Full));
        // These arrive from DispatchSyncRequest, which sends them back to this actor; handling one
        // here begins a run.
        Receive<StartFullSync>(HandleSync);
        Receive<StartDeltaSync>(HandleSync);
        ReceiveAny(Ignore);
    }

    /// <summary>
    /// A sync is in flight: new triggers are merged into the one queued request, which
    /// HandleWorkerStreamCompleted dispatches when the running one ends.
    /// </summary>
    private void RunningState()
    {
        Receive<StartSync>(HandleStartSync);
        ReceiveAsync<StopSync>(HandleStopSyncAsync);
        Receive<GetServerSyncStreamStatus>(HandleGetServerSyncStreamStatus);
        Receive<NetworkStatusChangedEvent>(HandleNetworkStatusChanged);
        Receive<PubNubStatusChanged>(HandlePubNubStatusChanged);
        Receive<PubNubMessageReceived>(message => _coolDownQueueActor.Tell(message));
        Receive<ScheduledDeltaSyncTick>(_ => QueueSyncRequest(SyncRequestType.Delta));
        Receive<DispatchRequest>(message => QueueSyncRequest(message.RequestType));
        Receive<RefreshSync>(_ => QueueSyncRequest(SyncRequestType.Full));
        Receive<StartFullSync>(_ => QueueSyncRequest(SyncRequestType.Full));
        Receive<StartDeltaSync>(_ => QueueSyncRequest(SyncRequestType.Delta));
        Receive<WorkerStreamStarted>(_ => Logger.Debug("Server sync ingestion started"));
        Receive<WorkerStreamCompleted>(HandleWorkerStreamCompleted);
        ReceiveAny(Ignore);
    }

    /// <summary>
    /// Valid in every state. An empty user id is answered with an exception response; otherwise the
    /// id is stored and the children and subscription are ensured. A sync starts only from Idle, so
    /// repeating StartSync while Active or Running just refreshes the user id and channel.
    /// </summary>
    private void HandleStartSync(StartSync message)
    {
        if (string.IsNullOrEmpty(message.UserId))
        {
            Sender.Tell(new StartSyncResponse(new InvalidOperationException("UserId is not present")));
            return;
        }
        _userId = message.UserId;
        EnsureChildActors();
        EnsurePubNubSubscription(message.UserId);
        if (_state == ServerSyncStreamStatus.Idle)
        {
            SwitchToActive();
            // Sent after SwitchToActive, so the resulting StartFullSync is handled by the Active
            // behavior and begins a run.
            DispatchSyncRequest(SyncRequestType.Full);
        }
        Sender.Tell(new StartSyncResponse());
    }
    /// <summary>
    /// ReceiveAsync holds further messages until the children are stopped, so no trigger is handled
    /// between cancelling and reaching Idle.
    /// </summary>
    private async Task HandleStopSyncAsync(StopSync e)
    {
        Logger.Info("Stopping server sync manager");
        // Clearing the queue and user id first means a start message still in the mailbox is
        // ignored in Idle, and any later dispatch is refused.
        _queuedRequest = SyncRequestType.None;
        _userId = null;
        CancelCurrentSync();
        // Tells the cool-down queue to reset, for the PubNub messages still held there.
        _coolDownQueueActor.Tell(new ResetCoolDownQueueMessage());
        await StopChildActorsAsync();
        UnsubscribeFromPubNub();
        SwitchToIdle();
        Sender.Tell(new StopSyncResponse());
    }
    /// <summary>
    /// Forwards the start message, keeping its original sender, to the ingestion child and enters
    /// Running, where WorkerStreamCompleted ends the run.
    /// </summary>
    private void HandleSync(object message)
    {
        // Ingestion actor
        _ingestionActor?.Forward(message);
        SwitchToRunning();
    }

    /// <summary>
    /// Records the outcome, then dispatches any queued request before switching to Active. The
    /// dispatch only enqueues a start message on this actor, which is processed after the switch
    /// and so starts the next run. Example: Delta then Full queued while Running merge to Full, so
    /// one StartFullSync follows.
    /// </summary>
    private void HandleWorkerStreamCompleted(WorkerStreamCompleted message)
    {
        _pubSubActor.Tell(new DeltaSyncCompleted(DateTimeOffset.UtcNow, message.Success));
        // Set before SwitchToActive so the status published there carries this result.
        _lastScanResult = new LastScanResult(DateTimeOffset.UtcNow, message.Success, message.Exception?.Message);
        if (_queuedRequest != SyncRequestType.None)
        {
            var nextRequest = _queuedRequest;
            _queuedRequest = SyncRequestType.None;
            DispatchSyncRequest(nextRequest);
        }
        SwitchToActive();
    }
    /// <summary>
    /// Any online event, even a repeated one, sends a tick: in Active it dispatches a delta sync,
    /// in Running it queues one. Offline events only reach ReschedulePeriodicDeltaSync, which then
    /// cancels the timer.
    /// </summary>
    private void HandleNetworkStatusChanged(NetworkStatusChangedEvent message)
    {
        _isNetworkOnline = message.IsOnline;
        if (message.IsOnline)
        {
            _logger.Info("Network restored - triggering Delta Sync");
            _self.Tell(new ScheduledDeltaSyncTick());
        }
        ReschedulePeriodicDeltaSync();
    }
    /// <summary>
    /// Only a change from disconnected to connected sends a tick; every event reschedules, because
    /// this flag selects the interval.
    /// </summary>
    private void HandlePubNubStatusChanged(PubNubStatusChanged message)
    {
        var wasPubnubDown = !_isPubnubConnected;
        _isPubnubConnected = message.Status.IsConnected;
        if (_isPubnubConnected && wasPubnubDown)
        {
            _logger.Info("PubNub reconnected - triggering Delta Sync to catch up");
            _self.Tell(new ScheduledDeltaSyncTick());
        }
        ReschedulePeriodicDeltaSync();
    }
    private void Ignore(object message)
    {
        Logger.Debug("Ignoring message of type {MessageType} while in {State} state", message, _state);
    }

    private void HandleGetServerSyncStreamStatus(GetServerSyncStreamStatus e)
    {
        Sender.Tell(new GetServerSyncStreamStatusResponse(_state, _stateChangedAt));
    }
    private void PublishServerSyncStreamStatusChanged()
    {
        _syncContext.UpdateServerSyncStreamStatus(_state, _stateChangedAt, _lastScanResult);
        _pubSubActor.Tell(new ServerSyncStreamStatusChanged(_state, _stateChangedAt));
    }
    /// <summary>
    /// Does not start the sync directly. It sends a start message to this actor so the current
    /// behavior decides: Active runs it, Running queues it. Without an ingestion child or user id
    /// the request is dropped with a warning.
    /// </summary>
    private void DispatchSyncRequest(SyncRequestType requestType)
    {
        if (_ingestionActor is null || string.IsNullOrWhiteSpace(_userId))
        {
            Logger.Warning("Cannot dispatch sync request because ingestion actor or user id is not initialized");
            return;
        }
        _currentSyncCts ??= new CancellationTokenSource();
        Logger.Info("Dispatching {RequestType} sync for UserId: {UserId}", requestType, _userId);
        // Any type other than Delta, including None, becomes a full sync.
        object syncMessage = requestType switch
        {
            SyncRequestType.Delta => new StartDeltaSync(_userId, _currentSyncCts.Token),
            SyncRequestType.Full => new StartFullSync(_userId, _currentSyncCts.Token),
            _ => new StartFullSync(_userId, _currentSyncCts.Token)
        };
        _self.Tell(syncMessage);
    }
    private void QueueSyncRequest(SyncRequestType requestType)
    {
        var previous = _queuedRequest;
        _queuedRequest = MergeRequests(_queuedRequest, requestType);
        Logger.Debug("Queued sync request {RequestType} (previous: {Previous}, current queue: {CurrentQueue})",
            requestType, previous, _queuedRequest);
    }
    private void EnsureChildActors()
    {
        _ingestionActor ??= CreateServerSyncIngestionActor();
        _activationActor ??= CreateServerSyncActivationDeactivationActor();
    }
    private void EnsurePubNubSubscription(string userId)
    {
        // The configured channel is a composite format string with the user id as argument 0; the
        // formatted name is kept for UnsubscribeFromPubNub.
        _pubnubSyncChannel = string.Format(CultureInfo.InvariantCulture, _syncConfig.ServerSyncPubnubMessageChannel, userId);
        _pubnubActorRef.Tell(new SubscribePubnubChannel(_pubnubSyncChannel, Self));
    }
    /// <summary>
    /// Sends an unsubscribe only when a channel is recorded, then clears it, so calls from both
    /// StopSync and PostStop send it once.
    /// </summary>
    private void UnsubscribeFromPubNub()
    {
        if (!string.IsNullOrEmpty(_pubnubSyncChannel))
        {
            _pubnubActorRef.Tell(new UnsubscribePubnubChannel(_pubnubSyncChannel, Self));
            _pubnubSyncChannel = null;
        }
    }
    private IActorRef CreateServerSyncIngestionActor()
    {
        var props = _actionActorWrapper.CreateProps<ServerSyncIngestionActor>(Context.System);
        return CreateActor(Context, props, nameof(ServerSyncIngestionActor), true);
    }
    private IActorRef CreateServerSyncActivationDeactivationActor()
    {
        var props = _actionActorWrapper.CreateProps<ServerSyncActivationDeactivationActor>(Context.System);
        return CreateActor(Context, props, nameof(ServerSyncActivationDeactivationActor), true);
    }
    private IActorRef CreateCoolDownQueueActor()
    {
        return _utilityActorsProvider.CreateCoolDownQueueActor<PubNubMessageReceived>(
            Context.System,
            _coolDownConfig, OnCoolDownEmit);
    }
    /// <summary>
    /// Awaits each stop before clearing the field, so EnsureChildActors creates new children on the
    /// next StartSync.
    /// </summary>
    private async Task StopChildActorsAsync()
    {
        if (_ingestionActor is not null)
        {
            await StopActor(_ingestionActor);
            _ingestionActor = null;
        }
        if (_activationActor is not null)
        {
            await StopActor(_activationActor);
            _activationActor = null;
        }
    }
    /// <summary>
    /// Cancels only if not already cancelled, then always disposes and nulls the source so the next
    /// dispatch makes a new one.
    /// </summary>
    private void CancelCurrentSync()
    {
        if (_currentSyncCts is not null && !_currentSyncCts.IsCancellationRequested)
        {
            Logger.Debug("Cancelling in-flight sync request");
            _currentSyncCts.Cancel();
        }
        DisposeCurrentSyncToken();
    }
    private void DisposeCurrentSyncToken()
    {
        _currentSyncCts?.Dispose();
        _currentSyncCts = null;
    }
    /// <summary>
    /// Full wins over everything; otherwise the first non-None request is kept. Examples: None and
    /// Delta give Delta, Delta and Delta give Delta, Delta and Full give Full, Full and Delta give
    /// Full.
    /// </summary>
    private static SyncRequestType MergeRequests(SyncRequestType existing, SyncRequestType incoming)
    {
        if (incoming == SyncRequestType.Full || existing == SyncRequestType.Full)
        {
            return SyncRequestType.Full;
        }
        if (existing == SyncRequestType.None)
        {
            return incoming;
        }
        return existing;
    }
    /// <summary>
    /// Called with each message the cool-down queue emits. Only a payload whose Method is in
    /// _syncUnsyncMethods becomes a delta request, sent as DispatchRequest so the current state
    /// decides whether to run or queue it.
    /// </summary>
    private void OnCoolDownEmit(PubNubMessageReceived message)
    {
        if (string.IsNullOrWhiteSpace(_userId))
        {
            _logger.Debug("Ignoring PubNub message because user id is missing");
            return;
        }
        var payload = _jsonParser.Deserialize<PubnubMethodMessage>(message.Message);
        if (payload == null || !_syncUnsyncMethods.Contains(payload.Method))
        {
            _logger.Debug("Ignoring PubNub message method {Method} for sync trigger {Msg}", payload?.Method, message.Message);
            return;
        }
        _logger.Debug("Cool-down emit triggered for PubNub channel {Channel}", message.Channel);
        _self.Tell(new DispatchRequest(SyncRequestType.Delta));
    }
    /// <summary>
    /// Uses the PubNub-down interval while PubNub is disconnected, otherwise the default; both are
    /// configured in minutes.
    /// </summary>
    private TimeSpan GetScheduledDeltaSyncInterval()
    {
        if (!_isPubnubConnected)
        {
            return TimeSpan.FromMinutes(_syncConfig.ScheduledDeltaSyncPubnubDownIntervalMinutes);
        }
        return TimeSpan.FromMinutes(_syncConfig.ScheduledDeltaSyncDefaultIntervalMinutes);
    }
    /// <summary>
    /// Offline cancels the timer. Otherwise a single-shot timer is started under the fixed key,
    /// replacing any timer already under it, with the interval passed through WithJitter(0.2).
    /// </summary>
    private void ReschedulePeriodicDeltaSync()
    {
        if (!_isNetworkOnline)
        {
            _logger.Debug("Network offline - cancelling scheduled delta sync timer");
            Timers?.Cancel(ScheduledSyncTimerKey);
            return;
        }
        var interval = GetScheduledDeltaSyncInterval().WithJitter(0.2);
        Timers?.StartSingleTimer(
            ScheduledSyncTimerKey,
            new ScheduledDeltaSyncTick(),
            interval);
    }
    /// <summary>
    /// Messages this actor sends to itself; PubnubMethodMessage is only the shape deserialized from
    /// a PubNub payload.
    /// </summary>
    private sealed record ScheduledDeltaSyncTick;
    private sealed record DispatchRequest(SyncRequestType RequestType);
    private sealed record PubnubMethodMessage(string Method);
    /// <summary>
    /// Cancels the current token and removes the channel subscription and both status subscriptions
    /// taken in the constructor.
    /// </summary>
    protected override void PostStop()
    {
        CancelCurrentSync();
        UnsubscribeFromPubNub();
        _pubnubActorRef.Tell(new UnsubscribePubnubStatusChange(Self));
        _offlineStateActor.Tell(new UnsubscribeFromNetworkStatusChangedEvent(Self));
        base.PostStop();
    }
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
    /// <summary>
    /// Releases only the token source, and only when disposing is true.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            DisposeCurrentSyncToken();
        }
    }
}
