/*
 * Manages the font registration stream through three behaviours, Idle, Active and Running, and
 * owns a worker child that runs the stream. StartSync creates the worker and the download-status
 * handler children and, from Idle, moves to Active and sends itself StartStreamProcessing; in
 * Active that message publishes Starting, tells the worker to run with a cancellation token and
 * moves to Running. A StartStreamProcessing arriving while Running is remembered in one flag and
 * replayed when WorkerStreamCompleted brings the manager back to Active. Repository modification
 * events pass through a cool-down queue actor before turning into StartStreamProcessing. StopSync
 * cancels the token, stops both children, publishes Idle and returns to Idle.
 */
using Akka.Actor;
using Akka.Event;
using Quanero.Database.Contracts.Repositories;
using Quanero.Shareable.Actors.Abstract;
using Quanero.Shareable.Contracts.Configurations;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Contracts.Messages;
using Quanero.Sync.Contracts.ActorMessages;
using Quanero.Sync.Contracts.Enums;
using Quanero.Sync.Contracts.Interfaces;

namespace Quanero.Sync.Actors;

public class FontSyncStreamManager : QuaneroSupervisorReceiveActor
{
    /// <summary>
    /// _state mirrors the current Become behaviour so shared handlers such as HandleStartSync and
    /// Ignore can branch on it or log it.
    /// </summary>
    private enum ManagerState { Idle, Active, Running }

    private readonly ILoggingAdapter _logger = Logging.GetLogger(Context);
    private readonly IActionActorWrapper _actionActorWrapper;
    private readonly IUtilityActorsProvider _utilityActorsProvider;
    private readonly IFontActivationRequestsRepository _fontActivationRequestsRepository;
    private readonly ISyncContext _syncContext;
    private readonly IActorRef _fontSyncPubSubActor;
    /// <summary>
    /// Self is captured at construction so OnCoolDownEmit, which is invoked by the cool-down queue
    /// rather than inside this actor's message handling, can still address the manager.
    /// </summary>
    private readonly IActorRef _self;
    private readonly IActorRef _coolDownQueueActor;

    /// <summary>
    /// Cool-down period of five seconds handed to the cool-down queue actor created in the
    /// constructor.
    /// </summary>
    private readonly CoolDownQueueConfig _coolDownConfig = new()
    {
        CoolDownPeriod = TimeSpan.FromSeconds(5)
    };

    private IActorRef? _workerActor;
    private IActorRef? _fontDownloadStatusChangeHandlerActor;
    /// <summary>
    /// Null until StartSync and cleared by StopSync; OnRequestsAddedFromRepository invokes it only
    /// when set, so repository events are dropped while sync is stopped.
    /// </summary>
    private EventHandler? _onRequestAddedHandler;
    private CancellationTokenSource? _streamCancellationTokenSource;
    private ManagerState _state;
    /// <summary>
    /// A boolean, so any number of StartStreamProcessing messages received while Running collapse
    /// into one rerun.
    /// </summary>
    private bool _hasQueuedStartStreamProcessing;

    public FontSyncStreamManager(
       IFontActivationRequestsRepository fontActivationRequestsRepository,
       IActionActorWrapper actionActorWrapper,
       IUtilityActorsProvider utilityActorsProvider,
       ISyncContext syncContext,
       IActorRef fontSyncPubSubActor
    ) : base(actionActorWrapper)
    {
        _actionActorWrapper = actionActorWrapper;
        _utilityActorsProvider = utilityActorsProvider;
        _fontActivationRequestsRepository = fontActivationRequestsRepository;
        _syncContext = syncContext;
        _fontSyncPubSubActor = fontSyncPubSubActor;
        _self = Self;
        _coolDownQueueActor = CreateCoolDownQueueActor();
        // Subscribed for the actor's whole lifetime and removed in PostStop; whether events are
        // acted on depends on _onRequestAddedHandler.
        _fontActivationRequestsRepository.RequestsModified += OnRequestsAddedFromRepository;

        // Start in the Idle state.
        SwitchToIdle();
    }

    private void SwitchToIdle()
    {
        _state = ManagerState.Idle;
        Become(IdleState);
    }

    private void SwitchToActive()
    {
        _state = ManagerState.Active;
        Become(ActiveState);
    }

    private void SwitchToRunning()
    {
        _state = ManagerState.Running;
        Become(RunningState);
    }

    // ── State body definitions ────────────────────────────────────────────

    private void IdleState()
    {
        Receive<StartSync>(HandleStartSync);
        ReceiveAsync<StopSync>(async _ => await HandleStopSync());

        ReceiveAny(Ignore);
    }

    private void ActiveState()
    {
        Receive<StartSync>(HandleStartSync);
        ReceiveAsync<StopSync>(async _ => await HandleStopSync());

        // Starts a run only from Active, which means no worker stream is in progress.
        Receive<StartStreamProcessing>(_ => HandleStartStreamProcessingInActive());

        // HandleStartStreamProcessingInActive already switches to Running, so this message usually
        // arrives in Running and falls to Ignore there.
        Receive<WorkerStreamStarted>(_ => SwitchToRunning());

        ReceiveAny(Ignore);
    }

    private void RunningState()
    {
        Receive<StartSync>(HandleStartSync);
        ReceiveAsync<StopSync>(async _ => await HandleStopSync());

        Receive<StartStreamProcessing>(_ => QueueStartStreamProcessing());

        Receive<WorkerStreamCompleted>(_ => HandleWorkerStreamCompleted());

        ReceiveAny(Ignore);
    }

    // ── Common handler ─────────────────────────────────────────────────────

    private void Ignore(object msg)
    {
        _logger.Debug("Ignoring message in {State} state: {MessageType}", _state, msg.GetType().Name);
    }

    // ── Handlers ─────────────────────────────────────────────────────────

    private void HandleStartSync(StartSync message)
    {
        // ??= lets repeated StartSync calls reuse the existing children instead of creating
        // duplicates.
        _workerActor ??= CreateWorkerActor();
        _fontDownloadStatusChangeHandlerActor ??= CreateFontDownloadStatusChangeHandlerActor();
        _onRequestAddedHandler ??= HandleRequestsAdded;

        // In Active or Running, StartSync only replies; it does not start another run.
        if (_state == ManagerState.Idle)
        {
            SwitchToActive();
            // The self-tell is handled after the switch, so ActiveState's StartStreamProcessing
            // handler picks it up.
            Self.Tell(new StartStreamProcessing());
        }

        Sender.Tell(new StartSyncResponse(null));
    }

    private async Task HandleStopSync()
    {
        _coolDownQueueActor.Tell(new ResetCoolDownQueueMessage());
        // The token is cancelled before the worker is stopped, so a running graph sees the
        // cancellation first.
        await CancelActiveStreamAsync();
        await StopActorIfPresent(_workerActor);
        await StopActorIfPresent(_fontDownloadStatusChangeHandlerActor);

        // References are cleared so the next StartSync creates fresh children.
        _workerActor = null;
        _fontDownloadStatusChangeHandlerActor = null;
        _hasQueuedStartStreamProcessing = false;
        _onRequestAddedHandler = null;
        PublishStreamStatusChanged(FontRegistrationStreamStatus.Idle);

        SwitchToIdle();
        Sender.Tell(new StopSyncResponse());
    }

    private void HandleStartStreamProcessingInActive()
    {
        // Starting is published before the worker is told to run; Idle is published later by
        // HandleWorkerStreamCompleted or HandleStopSync.
        PublishStreamStatusChanged(FontRegistrationStreamStatus.Starting);
        StartWorkerProcessing();
        SwitchToRunning();
    }

    private void QueueStartStreamProcessing()
    {
        _logger.Info("[SyncStream] Queueing a request to start stream again");
        _hasQueuedStartStreamProcessing = true;
    }

    private void HandleWorkerStreamCompleted()
    {
        _logger.Debug("Worker stream completed");
        // Back to Active so either the queued request or a later cool-down emit can start a new
        // run.
        SwitchToActive();

        if (_hasQueuedStartStreamProcessing)
        {
            _logger.Info("[SyncStream] A request was in queue so starting processing again");
            _hasQueuedStartStreamProcessing = false;
            // A self-tell rather than a direct call, so the message is handled by ActiveState;
            // Idle is not published in this case because another run follows.
            Self.Tell(new StartStreamProcessing());
            return;
        }

        PublishStreamStatusChanged(FontRegistrationStreamStatus.Idle);
    }

    // ── Child actor factories ──────────────────────────────────────────────

    private IActorRef CreateCoolDownQueueActor()
    {
        return _utilityActorsProvider.CreateCoolDownQueueActor<StartStreamProcessing>(
            Context.System,
            _coolDownConfig,
            OnCoolDownEmit
        );
    }

    private IActorRef CreateWorkerActor()
    {
        var props = _actionActorWrapper.CreateProps<FontSyncStreamWorker>(Context.System);
        return CreateActor(Context, props, nameof(FontSyncStreamWorker), true);
    }

    private IActorRef CreateFontDownloadStatusChangeHandlerActor()
    {
        var props = _actionActorWrapper.CreateProps<FontDownloadStatusChangeHandlerActor>(Context.System);
        return CreateActor(Context, props, nameof(FontDownloadStatusChangeHandlerActor), false);
    }

    // ── Helpers ───────────────────────────────────────────────────────────

    private Task StopActorIfPresent(IActorRef? actor)
    {
        if (actor != null)
            return StopActor(actor);

        return Task.CompletedTask;
    }

    private void StartWorkerProcessing()
    {
        // The token source is reused across runs and replaced only after StopSync cancels and
        // disposes it.
        _streamCancellationTokenSource ??= new CancellationTokenSource();
        if (_workerActor == null)
            return;

        _workerActor.Tell(new StartStreamProcessing
        {
            CancellationToken = _streamCancellationTokenSource.Token
        });
    }

    private async Task CancelActiveStreamAsync()
    {
        if (_streamCancellationTokenSource == null)
            return;

        try
        {
            // The source is disposed and nulled even if cancellation throws, so the next run gets
            // a fresh token.
            await _streamCancellationTokenSource.CancelAsync();
        }
        finally
        {
            DisposeStreamCancellationToken();
        }
    }

    private void DisposeStreamCancellationToken()
    {
        _streamCancellationTokenSource?.Dispose();
        _streamCancellationTokenSource = null;
    }

    private void PublishStreamStatusChanged(FontRegistrationStreamStatus status)
    {
        var now = DateTimeOffset.UtcNow;
        // The shared sync context is updated before subscribers are notified through the pub-sub
        // actor.
        _syncContext.UpdateRegistrationStreamStatus(status, now, null);
        _fontSyncPubSubActor.Tell(new FontsRegistrationStreamStatusChanged(status));
    }

    // ── Cool-down callback ─────────────────────────────────────────────────

    private void OnCoolDownEmit(StartStreamProcessing _)
    {
        _logger.Info("[SyncStream] Cool-down queue emitted start message");
        _self.Tell(new StartStreamProcessing());
    }

    private void HandleRequestsAdded(object? sender, EventArgs e)
    {
        // Repository events go through the cool-down queue rather than straight to the manager;
        // the queue calls OnCoolDownEmit when it emits.
        _coolDownQueueActor.Tell(new StartStreamProcessing());
    }

    private void OnRequestsAddedFromRepository(object? sender, EventArgs e)
    {
        _logger.Info("[SyncStream] Received RequestsAdded event from repository");
        _onRequestAddedHandler?.Invoke(sender, e);
    }

    protected override void PostStop()
    {
        // Unsubscribing prevents the repository from invoking a stopped actor's handler.
        _fontActivationRequestsRepository.RequestsModified -= OnRequestsAddedFromRepository;
        DisposeStreamCancellationToken();

        base.PostStop();
    }
}
