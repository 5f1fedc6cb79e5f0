/*
 * Tracks sync progress for one user and workspace at a time, switching between an idle and an
 * active behavior. Starting records the user, resets the start time and sends the actor a tick.
 * Each tick asks the snapshot actor for font counts, saves a SyncProgress through the CRUD
 * database actor and pipes the outcome back as a tick result. That result is published to the
 * pub-sub actor, and another tick is scheduled while fonts remain. Stopping waits for any running
 * tick, deletes the stored progress and returns to idle.
 */
using Akka.Actor;
using Akka.Event;
using Microsoft.Extensions.Options;
using Quanero.Database.Contracts.ActorMessages;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Actors;
using Quanero.Shareable.Core.Extensions;
using Quanero.Sync.Contracts.ActorMessages;
using Quanero.Sync.Contracts.Config;
using System;
using System.Threading.Tasks;

namespace Quanero.Sync.Actors;

public class SyncProgressTrackerActor : ReceiveActor
{
    /// <summary>
    /// Self-sent trigger for one progress calculation; a single shared instance is reused for every
    /// tick.
    /// </summary>
    internal sealed record SyncProgressTick { public static readonly SyncProgressTick Instance = new(); }
    /// <summary>
    /// Brings a tick's outcome back through the mailbox so state changes happen on the actor;
    /// Progress is null when the tick faulted or the snapshot was null.
    /// </summary>
    internal sealed record SyncProgressTickResult(SyncProgress? Progress, Exception? Exception);

    private readonly IActorRef _crudDbActor;
    private readonly IActorRef _pubSubActor;
    private readonly IActorRef _snapshotActor;
    private readonly SyncConfig _config;
    private readonly ILoggingAdapter _logger = Akka.Event.Logging.GetLogger(Context);

    private ICancelable? _scheduleCancelable;
    /// <summary>
    /// Task of the in-flight tick, including its pipe back to Self, so a stop can await it.
    /// </summary>
    private Task? _tickTask;

    private string _userId = string.Empty;
    private string _workspaceName = string.Empty;
    /// <summary>
    /// Start of the current run, written into every saved progress and reset on each start from
    /// idle.
    /// </summary>
    private DateTimeOffset _startedAt = DateTimeOffset.UtcNow;
    /// <summary>
    /// Keeps at most one calculation running; set in HandleTick, cleared by the tick result or a
    /// stop.
    /// </summary>
    private bool _isCalculationInProgress;

    public SyncProgressTrackerActor(
        IActorDependencyResolver actorDependencyResolver,
        IOptions<SyncConfig> configOptions, 
        IActorRef pubSubActor,
        IActorRef snapshotActor)
    {
        _crudDbActor = actorDependencyResolver.GetRequiredActor(ActorRegistry.CrudDb);
        _pubSubActor = pubSubActor;
        _snapshotActor = snapshotActor;
        _config = configOptions.Value;
        IdleBehavior();
    }

    private void IdleBehavior()
    {
        Receive<StartSyncProgress>(HandleStartSyncFromIdle);
        Receive<StopSync>(HandleStopSyncFromIdle);
        ReceiveAsync<GetSyncProgress>(HandleGetSyncProgressAsync);
        // Idle has no user, so a restart request is dropped.
        Receive<RestartSyncProgress>(_ => { });
    }

    private void ActiveBehavior()
    {
        // A repeated start only acknowledges; the user, workspace and start time stay unchanged.
        Receive<StartSyncProgress>(HandleStartSyncWhenAlreadyActive);
        ReceiveAsync<StopSync>(HandleStopSyncFromActiveAsync);
        ReceiveAsync<GetSyncProgress>(HandleGetSyncProgressAsync);
        Receive<RestartSyncProgress>(HandleRestartSyncProgress);
        Receive<SyncProgressTick>(HandleTick);
        Receive<SyncProgressTickResult>(HandleTickResult);
    }

    private void HandleStartSyncFromIdle(StartSyncProgress message)
    {
        _userId = message.UserId;
        _workspaceName = message.WorkspaceName;
        // Drops any leftover timer so it cannot fire a tick into the new run.
        _scheduleCancelable?.Cancel();
        _scheduleCancelable = null;

        _startedAt = DateTimeOffset.UtcNow;

        // The first tick is sent at once instead of after the polling interval; it is handled
        // under the active behavior set below.
        Self.Tell(SyncProgressTick.Instance);

        Sender.Tell(new StartSyncResponse(null));
        Become(ActiveBehavior);
    }

    private void HandleStartSyncWhenAlreadyActive(StartSyncProgress _)
    {
        Sender.Tell(new StartSyncResponse(null));
    }

    private void HandleStopSyncFromIdle(StopSync _)
    {
        Sender.Tell(new StopSyncResponse());
    }

    private async Task HandleStopSyncFromActiveAsync(StopSync _)
    {
        // Waits for a running tick so its save and result land before the stored progress is deleted.
        if (_tickTask != null)
            await _tickTask;
        _tickTask = null;

        // Ticks have no handler in idle, so the pending timer is cancelled before switching back.
        _scheduleCancelable?.Cancel();
        _scheduleCancelable = null;
        _isCalculationInProgress = false;

        if (!string.IsNullOrEmpty(_userId))
        {
            await _crudDbActor.Ask<DeleteSyncProgressByUserIdResponse>(
                new DeleteSyncProgressByUserIdMessage(_userId));
        }

        _userId = string.Empty;
        _workspaceName = string.Empty;

        Sender.Tell(new StopSyncResponse());
        Become(IdleBehavior);
    }

    private void HandleRestartSyncProgress(RestartSyncProgress _)
    {
        // If a calculation is already running, the guard in HandleTick ignores this extra tick.
        Self.Tell(SyncProgressTick.Instance);
    }

    private async Task HandleGetSyncProgressAsync(GetSyncProgress _)
    {
        // Sender is captured before the first await so the reply reaches the original asker.
        IActorRef sender = Sender;

        if (string.IsNullOrEmpty(_userId))
        {
            sender.Tell(new GetSyncProgressResponse(CreateDefaultProgress(_userId, _workspaceName)));
            return;
        }

        FindEntityByIdResponse<SyncProgress> findResponse =
            await _crudDbActor.Ask<FindEntityByIdResponse<SyncProgress>>(
                new FindEntityById<SyncProgress>(DbId.UnifiedDb, _userId));

        // With no stored row yet, for example before the first tick saves, a zeroed default is
        // returned.
        SyncProgress progress = findResponse.Entity ?? CreateDefaultProgress(_userId, _workspaceName);
        sender.Tell(new GetSyncProgressResponse(progress));
    }

    private void HandleTick(SyncProgressTick _)
    {
        if (_isCalculationInProgress)
            return;

        _isCalculationInProgress = true;

        // The continuation turns success or fault into a tick result piped to Self, so
        // HandleTickResult clears the guard even when the tick throws.
        _tickTask = RunTickAsync()
            .ContinueWith(t =>
                t.IsFaulted
                    ? new SyncProgressTickResult(null, t.Exception)
                    : new SyncProgressTickResult(t.Result, null))
            .PipeTo(Self, sender: Sender);
    }

    private async Task<SyncProgress?> RunTickAsync()
    {
        GetSyncSnapshotResponse snapshotResponse = await _snapshotActor.Ask<GetSyncSnapshotResponse>(
            new GetSyncSnapshot());

        if (snapshotResponse.Snapshot == null)
        {
            _logger.Warning(
                snapshotResponse.Exception,
                "SyncProgressTracker: snapshot was null for user {UserId}",
                _userId);

            return null;
        }

        Quanero.Sync.Contracts.Models.SyncSystemSnapshot snapshot = snapshotResponse.Snapshot;

        // With TotalFonts 10 and RemainingFonts 0, finishedAt becomes now; any remaining count
        // above zero leaves it null.
        DateTimeOffset? finishedAt = snapshot.RemainingFonts == 0
                ? DateTimeOffset.UtcNow
                : null;

        SyncProgress progress =
            new(
                    _userId,
                    _workspaceName,
                    snapshot.TotalFonts,
                    snapshot.RemainingFonts,
                    snapshot.FailedFonts,
                    _startedAt,
                    finishedAt);


        // The save is awaited inside the tick task, so a stop that awaits that task deletes only
        // after this row is written.
        _ = await _crudDbActor.Ask<SaveSyncProgressResponse>(
            new SaveSyncProgressMessage(progress, null));

        return progress;
    }

    private void ScheduleNextTick()
    {
        // Clamps the delay to at least one second; a configured 0 or -5 gives 1.
        var delaySeconds = Math.Max(
            1,
            _config.SyncProgressPollingIntervalSeconds);

        _scheduleCancelable = Context.System.Scheduler.ScheduleTellOnceCancelable(
            TimeSpan.FromSeconds(delaySeconds),
            Self,
            SyncProgressTick.Instance,
            ActorRefs.NoSender);
    }

    private void HandleTickResult(SyncProgressTickResult result)
    {
        _isCalculationInProgress = false;

        // Cancelled before any new schedule so at most one timed tick is pending.
        _scheduleCancelable?.Cancel();
        _scheduleCancelable = null;

        if (result.Progress != null)
        {
            _logger.Info(
                "SyncProgressTracker: publishing sync progress changed for user {UserId}, total {TotalFonts}, remaining {RemainingFonts}",
                result.Progress.UserId,
                result.Progress.TotalFonts,
                result.Progress.RemainingFonts);

            _pubSubActor.Tell(new SyncProgressChanged(result.Progress));
        }

        // With 3 fonts remaining another tick is scheduled; at 0, or after a failed tick, polling
        // stops while the actor stays active until a restart or stop.
        if (result.Progress is not null && result.Progress.RemainingFonts > 0)
        {
            _logger.Info("SyncProgressTracker: Scheduling Next Calculation");
            ScheduleNextTick();
        }
    }

    /// <summary>
    /// Zero counts, default start time and no finish time, used when no user is set or no row
    /// exists.
    /// </summary>
    private static SyncProgress CreateDefaultProgress(string userId, string workspaceName)
    {
        return new SyncProgress(
            userId,
            workspaceName,
            0,
            0,
            0,
            default,
            null);
    }
}
