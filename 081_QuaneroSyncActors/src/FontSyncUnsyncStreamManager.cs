/*
 * Runs a three-state machine that decides when the SyncUnsync stream worker child processes
 * requests. A StartSync moves it from Idle to Active once the database actor has corrected stuck
 * requests, a repeating retry tick is scheduled and delta sync notifications are subscribed. After
 * that, a successful delta sync or any retry tick sends a start-processing message to itself; in
 * Active this message is passed to the worker and the state switches to Running. While Running,
 * further start requests collapse into one queued flag that is replayed when the worker reports
 * completion and the state returns to Active. StopSync from any state cancels the stream, stops
 * the worker and clears the session fields.
 */
using Akka.Actor;
using Akka.Event;
using Akka.Streams;
using Microsoft.Extensions.Options;
using Quanero.Database.Contracts.ActorMessages;
using Quanero.Sync.Contracts.ActorMessages;
using Quanero.Sync.Contracts.Config;
using Quanero.Sync.Contracts.Interfaces;
using Quanero.Sync.Contracts.Models;
using Quanero.Shareable.Actors.Abstract;
using Quanero.Shareable.Core.Extensions;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.Sync.Actors;

/// <summary>
/// Coordinates delayed retry of ApiFailed sync requests for SyncUnsync stream processing.
/// </summary>
public class FontSyncUnsyncStreamManager : QuaneroSupervisorReceiveActor
{
    /// <summary>
    /// Mirrors the behavior installed by Become so Ignore can log which state dropped a message;
    /// the Switch methods always set the two together.
    /// </summary>
    private enum ManagerState
    {
        Idle,
        Active,
        Running
    }

    private readonly ILoggingAdapter _logger = Logging.GetLogger(Context);
    private readonly IActionActorWrapper _actionActorWrapper;
    /// <summary>
    /// Resolved as FontActivationRecordActor; it answers the stuck-request correction and the
    /// ApiFailed reset asks.
    /// </summary>
    private readonly IActorRef _crudDbActorRef;
    private readonly SyncConfig _config;
    private readonly IActorRef _pubSubActor;
    private IActorRef? _workerActor;
    /// <summary>
    /// Shared by all stream runs until StopSync or PostStop. A cancelled source is disposed and set
    /// to null, so the next run gets a fresh one.
    /// </summary>
    private CancellationTokenSource? _streamCancellationTokenSource;
    private ICancelable? _retryScheduler;
    private ManagerState _state;
    /// <summary>
    /// A single flag rather than a count: three start requests arriving while Running cause one
    /// rerun after the current stream, not three.
    /// </summary>
    private bool _hasQueuedStartStreamProcessing;
    private string? _userId;
    /// <summary>
    /// Cut-off timestamp from the last successful delta sync. Retries and queued reruns reuse it,
    /// so no stream starts before one delta sync has succeeded.
    /// </summary>
    private DateTimeOffset? _requestCreatedBefore;

    public FontSyncUnsyncStreamManager(
        IActionActorWrapper actionActorWrapper,
        IActorDependencyResolver actorDependencyResolver,
        IOptions<SyncConfig> syncConfig,
        IActorRef pubSubActor) : base(actionActorWrapper)
    {
        _actionActorWrapper = actionActorWrapper;
        _crudDbActorRef = actorDependencyResolver.GetRequiredActor(ActorRegistry.FontActivationRecordActor);
        _config = syncConfig.Value;
        _pubSubActor = pubSubActor;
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

    private void IdleState()
    {
        ReceiveAsync<StartSync>(HandleStartSyncAsync);
        ReceiveAsync<StopSync>(_ => HandleStopSync());
        Receive<DeltaSyncCompleted>(HandleDeltaSyncCompleted);
        // In Idle, start-processing messages and retry ticks fall through here and are only
        // logged.
        ReceiveAny(Ignore);
    }

    private void ActiveState()
    {
        ReceiveAsync<StartSync>(HandleStartSyncAsync);
        ReceiveAsync<StopSync>(_ => HandleStopSync());
        Receive<DeltaSyncCompleted>(HandleDeltaSyncCompleted);
        Receive<StartSyncUnsyncStreamProcessing>(_ => HandleStartStreamProcessingInActive());
        Receive<SyncUnsyncWorkerStreamStarted>(_ => SwitchToRunning());
        ReceiveAsync<SyncUnsyncRetryTick>(_ => HandleRetryTickAsync());
        ReceiveAny(Ignore);
    }

    private void RunningState()
    {
        ReceiveAsync<StartSync>(HandleStartSyncAsync);
        ReceiveAsync<StopSync>(_ => HandleStopSync());
        Receive<DeltaSyncCompleted>(HandleDeltaSyncCompleted);
        // Running never starts a second stream; the request is remembered and replayed from
        // HandleWorkerStreamCompleted.
        Receive<StartSyncUnsyncStreamProcessing>(_ => QueueStartStreamProcessing());
        Receive<SyncUnsyncWorkerStreamCompleted>(_ => HandleWorkerStreamCompleted());
        // Ticks in Running still reset ApiFailed requests, but the start message they send becomes
        // a queued rerun.
        ReceiveAsync<SyncUnsyncRetryTick>(_ => HandleRetryTickAsync());
        ReceiveAny(Ignore);
    }

    private void Ignore(object msg)
    {
        _logger.Debug("[SyncUnsyncStream] Ignoring message in {State} state: {MessageType}", _state, msg.GetType().Name);
    }

    private async Task HandleStartSyncAsync(StartSync message)
    {
        _userId = message.UserId;

        // The worker is created once per session and survives repeated StartSync messages;
        // HandleStopSync clears it.
        _workerActor ??= CreateWorkerActor();

        if (_state == ManagerState.Idle)
        {
            // ReceiveAsync suspends the mailbox during this await, so no delta sync or tick is
            // processed before stuck requests are corrected.
            await CorrectRequestsStuckInProcessingAsync();

            StartRetryScheduler();
            SubscribeToServerSyncStatus();
            SwitchToActive();

            _logger.Info("[SyncUnsyncStream] Started, active and ready for processing");
        }

        // Every StartSync gets a reply, including when the actor is already Active or Running,
        // where only the user id changes.
        Sender.Tell(new StartSyncResponse());
    }

    private void HandleDeltaSyncCompleted(DeltaSyncCompleted message)
    {
        _logger.Info("[SyncUnsyncStream] Delta sync completed. Success={0}, CompletedAt={1}", message.Success, message.CompletedAt);

        // Failed syncs start nothing. Neither do completions that arrive before StartSync or after
        // StopSync, when the user id is null.
        if (!message.Success || _userId is null)
        {
            return;
        }

        // Stored so later ticks and queued reruns use the same cut-off. For example, a sync
        // completed at 10:00 limits every later run to requests created before 10:00 until the
        // next successful sync.
        _requestCreatedBefore = message.CompletedAt;

        Self.Tell(new StartSyncUnsyncStreamProcessing
        {
            UserId = _userId,
            RequestCreatedBefore = message.CompletedAt,
        });
    }

    private async Task HandleStopSync()
    {
        // The scheduler and subscription go first, so no tick or delta sync starts new work during
        // teardown. The token is cancelled before the worker is stopped so a running graph can end
        // itself.
        StopRetryScheduler();
        UnsubscribeFromServerSyncStatus();
        await CancelActiveStreamAsync();
        await StopActorIfPresent(_workerActor);
        _workerActor = null;
        _hasQueuedStartStreamProcessing = false;
        _userId = null;
        _requestCreatedBefore = null;
        SwitchToIdle();
        Sender.Tell(new StopSyncResponse());
    }

    private void HandleStartStreamProcessingInActive()
    {
        StartWorkerProcessing();
        SwitchToRunning();
    }

    private void QueueStartStreamProcessing()
    {
        _logger.Info("[SyncUnsyncStream] Queueing a request to start stream again");
        _hasQueuedStartStreamProcessing = true;
    }

    private void HandleWorkerStreamCompleted()
    {
        _logger.Debug("[SyncUnsyncStream] Worker stream completed");
        // Returns to Active whether the run succeeded or failed, since Success is not checked.
        SwitchToActive();

        if (_hasQueuedStartStreamProcessing && _userId is not null &&
            _requestCreatedBefore is not null)
        {
            _logger.Info("[SyncUnsyncStream] A request was in queue so starting processing again");
            _hasQueuedStartStreamProcessing = false;
            
            Self.Tell(new StartSyncUnsyncStreamProcessing
            {
                UserId = _userId,
                RequestCreatedBefore = _requestCreatedBefore.Value
            });
        }
    }

    private async Task HandleRetryTickAsync()
    {
        _logger.Debug("[SyncUnsyncStream] Running scheduled ApiFailed request reset");
        // Failed API requests are reset before the rerun so the next stream can pick them up. The
        // awaited ask holds the mailbox until the database actor replies.
        await ResetFailedApiRequestsAsync();

        // Before the first successful delta sync, a tick only resets requests and starts no
        // stream.
        if (_userId is not null && 
            _requestCreatedBefore is not null)
        {
            Self.Tell(new StartSyncUnsyncStreamProcessing
            {
                UserId = _userId,
                RequestCreatedBefore = _requestCreatedBefore.Value
            });
        }
    }

    private void SubscribeToServerSyncStatus()
    {
        _pubSubActor.Tell(new SubscribeToDeltaSyncCompleted(Self));
    }

    private void UnsubscribeFromServerSyncStatus()
    {
        _pubSubActor.Tell(new UnsubscribeFromDeltaSyncCompleted(Self));
    }

    private IActorRef CreateWorkerActor()
    {
        var props = _actionActorWrapper.CreateProps<FontSyncUnsyncStreamWorker>(Context.System);
        return CreateActor(Context, props, nameof(FontSyncUnsyncStreamWorker), true);
    }

    private Task StopActorIfPresent(IActorRef? actor)
    {
        return actor is null ? Task.CompletedTask : StopActor(actor);
    }

    private void StartWorkerProcessing()
    {
        if (_userId is null)
        {
            _logger.Warning("[SyncUnsyncStream] Cannot start worker processing without userId");
            return;
        }

        if (_requestCreatedBefore is null)
        {
            _logger.Warning("[SyncUnsyncStream] Cannot start worker processing without RequestCreatedBefore");
            return;
        }

        // Reuses the existing source between runs; only CancelActiveStreamAsync clears it.
        _streamCancellationTokenSource ??= new CancellationTokenSource();

        if (_workerActor is null)
        {
            return;
        }

        _workerActor.Tell(new StartSyncUnsyncStreamProcessing
        {
            UserId = _userId,
            RequestCreatedBefore = _requestCreatedBefore.Value,
            CancellationToken = _streamCancellationTokenSource.Token
        });
    }

    private async Task CancelActiveStreamAsync()
    {
        if (_streamCancellationTokenSource is null)
        {
            return;
        }

        try
        {
            // The finally block disposes and clears the source even if a cancellation callback
            // throws.
            await _streamCancellationTokenSource.CancelAsync();
        }
        finally
        {
            DisposeStreamCancellationToken();
        }
    }

    private void StartRetryScheduler()
    {
        // Cancels any earlier schedule, so repeated starts never leave two tick series running.
        StopRetryScheduler();

        // With FontSyncUnsyncRetryIntervalSeconds = 30, the first tick fires 30 seconds after
        // start and then every 30 seconds until cancelled.
        var interval = TimeSpan.FromSeconds(_config.FontSyncUnsyncRetryIntervalSeconds);

        _retryScheduler = Context.System.Scheduler.ScheduleTellRepeatedlyCancelable(
            interval,
            interval,
            Self,
            new SyncUnsyncRetryTick(),
            Self);
    }

    private void StopRetryScheduler()
    {
        _retryScheduler?.Cancel();
        _retryScheduler = null;
    }

    private async Task CorrectRequestsStuckInProcessingAsync()
    {
        // The response content is not used; awaiting it only makes the correction finish before
        // the scheduler starts.
        await _actionActorWrapper.AskActor<CorrectRequestsStuckInProcessingStateResponse>(
            _crudDbActorRef,
            new CorrectRequestsStuckInProcessingStateMessage());
    }

    private async Task ResetFailedApiRequestsAsync()
    {
        await _actionActorWrapper.AskActor<ResetFailedApiRequestsResponse>(
            _crudDbActorRef,
            new ResetFailedApiRequestsMessage());
    }

    private void DisposeStreamCancellationToken()
    {
        _streamCancellationTokenSource?.Dispose();
        _streamCancellationTokenSource = null;
    }

    protected override void PostStop()
    {
        // Akka stops children together with their parent, so only the scheduler and the token
        // source are released here.
        StopRetryScheduler();
        DisposeStreamCancellationToken();
        base.PostStop();
    }
}
