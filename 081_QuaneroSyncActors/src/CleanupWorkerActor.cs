using Akka.Actor;
using Akka.Event;
using Microsoft.Extensions.Options;
using Quanero.Database.Contracts.ActorMessages;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Helpers;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.Database.Contracts.Requests;
using Quanero.Sync.Contracts.ActorMessages;
using Quanero.Sync.Contracts.Config;

namespace Quanero.Sync.Actors;

/// <summary>
/// Background worker that bulk-deactivates/purges the user's activated fonts, with progress tracking.
/// Stages one <see cref="DeactivateFont"/> per activation with a CleanupCorrelationId and sends them
/// to the font sync supervisor; tracks counts via <see cref="GetCleanupRequestStatusCountsMessage"/>
/// and reports snapshots to the manager actor.
/// </summary>
public class CleanupWorkerActor : ReceiveActor
{
    private readonly string _userId;
    private readonly IActorRef _crudDbActor;
    private readonly IActorRef _managerActor;
    private readonly IActorRef _fontSyncSupervisor;
    private readonly TimeSpan _progressPollingInterval;
    private readonly ILoggingAdapter _logger = Logging.GetLogger(Context, (Akka.Event.ILogMessageFormatter?)null);

    /// <summary>
    /// Gets the timestamp when cleanup started (set from persisted progress record).
    /// </summary>
    private DateTimeOffset _startedAt = DateTimeOffset.UtcNow;

    /// <summary>
    /// Gets the cleanup correlation ID used by this worker.
    /// </summary>
    private string _cleanupCorrelationId = string.Empty;

    /// <summary>
    /// Gets the total fonts count when cleanup run started.
    /// </summary>
    private int _initialTotalFonts;

    private string _workspaceName = string.Empty;
    private ICancelable? _progressSchedule;

    /// <summary>
    /// Initializes a new instance of the <see cref="CleanupWorkerActor"/> class.
    /// </summary>
    /// <param name="syncConfigOptions">The sync configuration options.</param>
    /// <param name="userId">The user id.</param>
    /// <param name="crudDbActor">The crud db actor.</param>
    /// <param name="managerActor">The manager actor.</param>
    /// <param name="fontSyncSupervisor">The font sync supervisor actor.</param>
    public CleanupWorkerActor(IOptions<SyncConfig> syncConfigOptions, string userId, IActorRef crudDbActor, IActorRef managerActor, IActorRef fontSyncSupervisor)
    {
        _userId = userId;
        _crudDbActor = crudDbActor;
        _managerActor = managerActor;
        _fontSyncSupervisor = fontSyncSupervisor;
        // The config value is in seconds; it sets the gap between progress polls.
        _progressPollingInterval = TimeSpan.FromSeconds(syncConfigOptions.Value.CleanupProgressPollingIntervalSeconds);

        Receive<StartCleanup>(HandleStartCleanup);
        Receive<StopWorker>(HandleStopWorker);
        Receive<FindEntityByIdResponse<FontCleanUpProgress>>(HandleProgressRecordLoaded);
        Receive<GetFontsToCleanupForUserResponse>(HandleFontsToCleanupLoaded);
        Receive<UpdateProgressTick>(HandleUpdateProgressTick);
        Receive<GetCleanupRequestStatusCountsResponse>(HandleCleanupRequestStatusCountsReceived);
        Receive<Status.Failure>(HandleFailure);
    }

    private void HandleStartCleanup(StartCleanup e)
    {
        // Each run gets a fresh correlation id. Status counts are queried by this id, so only this
        // run's deactivation requests are counted.
        _cleanupCorrelationId = Guid.NewGuid().ToString();
        _logger.Info("CleanupWorker starting for user {UserId} with correlation {CorrelationId}", _userId, _cleanupCorrelationId);
        // Load the persisted progress record to get the canonical StartedAt
        _crudDbActor
            .Ask<FindEntityByIdResponse<FontCleanUpProgress>>(new FindEntityById<FontCleanUpProgress>(DbId.UnifiedDb, _userId))
            .PipeTo(Self);
    }

    private void HandleProgressRecordLoaded(FindEntityByIdResponse<FontCleanUpProgress> response)
    {
        var record = response.Entity;
        // A failed lookup and a missing record are handled the same way: the run ends with a
        // failure record and no fonts are touched.
        if (response.Exception is not null || record is null)
        {
            _logger.Warning("CleanupWorker: progress record not found for user {UserId}.", _userId);
            CompleteWithFailure();
            return;
        }

        // StartedAt and TotalFonts come from the persisted record, so every snapshot this run
        // writes keeps the start time and total that were already stored.
        _startedAt = record.StartedAt;
        _initialTotalFonts = record.TotalFonts;
        _workspaceName = record.WorkspaceName;
        // now fetch all activated fonts for this user
        var paging = new PaginationInput { Page = 1, PageSize = int.MaxValue };
        // PageSize int.MaxValue makes page 1 hold every activation, so all of them are staged in
        // one pass.
        _crudDbActor
            .Ask<GetFontsToCleanupForUserResponse>(new GetFontsToCleanupForUserMessage(_userId, paging))
            .PipeTo(Self);
    }

    private void HandleFontsToCleanupLoaded(GetFontsToCleanupForUserResponse response)
    {
        if (response.Exception is not null)
        {
            _logger.Warning(response.Exception, "CleanupWorker failed to load fonts to cleanup for user {UserId}.", _userId);
            CompleteWithFailure();
            return;
        }

        // With nothing to deactivate, no requests are sent and no polling starts. This single
        // count query is then the only thing that produces the final snapshot.
        if (response.Records.Count == 0)
        {
            _logger.Info("CleanupWorker: no activated fonts for user {UserId}.", _userId);
            // No fonts to cleanup - read already-stored non-remaining statuses and emit final FontCleanUpProgress.
            _crudDbActor.Tell(new GetCleanupRequestStatusCountsMessage(_userId, _cleanupCorrelationId, _initialTotalFonts, Self));
            return;
        }

        // Stage DeactivateFont for each activation; supervisor routes and runs them sequentially.
        var deactivations = response.Records.Select(r => new DeactivateFont
        {
            FontMd5 = r.FontMd5,
            CorrelationId = _cleanupCorrelationId,
            Source = RequestSource.Cleanup,
            UserId = _userId,
            ActivationContextUpdateMode = ActivationContextUpdateMode.ReplaceCurrent,
            ActivationContext = ActivationContextHelper.CreateWithReason("Cleanup")
        }).ToList();

        // All deactivations go to the supervisor in one message, and all share this run's
        // correlation id.
        _fontSyncSupervisor.Tell(new DeactivateFonts(deactivations));
        _logger.Info("CleanupWorker sent {Count} deactivation requests for user {UserId}.", deactivations.Count, _userId);

        // Start polling tick to compute and persist progress snapshots.
        _progressSchedule = Context.System.Scheduler.ScheduleTellRepeatedlyCancelable(
            TimeSpan.Zero,
            _progressPollingInterval,
            Self,
            UpdateProgressTick.Instance,
            Self);
    }

    /// <summary>
    /// The tick carries no data, so one shared instance serves every scheduled send.
    /// </summary>
    private sealed record UpdateProgressTick
    {
        public static readonly UpdateProgressTick Instance = new();
    }

    private void HandleUpdateProgressTick(UpdateProgressTick e)
    {
        _logger.Info("CleanupWorker: updating progress tick for user {UserId}.", _userId);
        // Self is passed as the reply target, so the counts arrive as
        // GetCleanupRequestStatusCountsResponse.
        _crudDbActor.Tell(new GetCleanupRequestStatusCountsMessage(_userId, _cleanupCorrelationId, _initialTotalFonts, Self));
    }

    private void HandleCleanupRequestStatusCountsReceived(GetCleanupRequestStatusCountsResponse response)
    {
        if (response.Exception is not null)
        {
            _logger.Warning(response.Exception, "CleanupWorker failed to get cleanup request status counts for user {UserId}.", _userId);
            // A failed poll writes nothing and keeps the schedule running, so the next tick
            // retries.
            return;
        }

        var status = response.Counts;
        // Convert counts to a FontCleanUpProgress record
        // Skipped merges two count kinds. For example, 3 not requested plus 2 duplicates gives 5
        // skipped.
        var skippedCount = status.NotRequestedSkipCount + status.SkippedDuplicateCount;
        var completedSuccessCount = status.CompletedSuccessCount;
        // Remaining alone decides completion. At 0 the status becomes Completed and CompletedAt is
        // set; otherwise the status is InProgress with no CompletedAt.
        var remainingCount = status.RemainingCount;
        var failedCount = status.FailedCount;

        var cleanupProgress = new FontCleanUpProgress(
            UserId: _userId,
            WorkspaceName: _workspaceName,
            Status: remainingCount == 0 ? FontCleanupStatus.Completed : FontCleanupStatus.InProgress,
            TotalFonts: _initialTotalFonts,
            CleanedFonts: completedSuccessCount,
            SkippedFonts: skippedCount,
            FailedFonts: failedCount,
            RemainingFonts: remainingCount,
            ErrorCode: FontCleanUpErrorCode.None,
            StartedAt: _startedAt,
            CompletedAt: remainingCount == 0 ? DateTimeOffset.UtcNow : null);

        _crudDbActor.Tell(new UpdateEntity<FontCleanUpProgress>(DbId.UnifiedDb, cleanupProgress));

        _managerActor.Tell(new CleanupProgressChanged([cleanupProgress], false));

        // Polling stops only when nothing remains. The manager is then told this worker is done.
        if (remainingCount == 0)
        {
            StopProgressSchedule();
            _managerActor.Tell(new WorkerCompleted(_userId));
        }
    }

    /// <summary>
    /// This only cancels polling. Deactivations already sent to the supervisor are not withdrawn.
    /// </summary>
    private void HandleStopWorker(StopWorker e)
    {
        _logger.Info("CleanupWorker stopped for user {UserId}.", _userId);
        StopProgressSchedule();
    }

    private void StopProgressSchedule()
    {
        // The field is nulled after cancelling, so a repeat call does nothing.
        _progressSchedule?.Cancel();
        _progressSchedule = null;
    }

    /// <summary>
    /// The run ends as Completed with all counts at 0 and ErrorCode Unknown. The manager gets the
    /// same two messages as on success. WorkspaceName is empty if the progress record never loaded.
    /// </summary>
    private void CompleteWithFailure()
    {
        var failedProgress = new FontCleanUpProgress(
            UserId: _userId,
            WorkspaceName: _workspaceName,
            Status: FontCleanupStatus.Completed,
            TotalFonts: 0,
            CleanedFonts: 0,
            SkippedFonts: 0,
            FailedFonts: 0,
            RemainingFonts: 0,
            ErrorCode: FontCleanUpErrorCode.Unknown,
            StartedAt: _startedAt,
            CompletedAt: DateTimeOffset.UtcNow);

        _crudDbActor.Tell(new UpdateEntity<FontCleanUpProgress>(DbId.UnifiedDb, failedProgress));

        _managerActor.Tell(new CleanupProgressChanged([failedProgress], false));
        _managerActor.Tell(new WorkerCompleted(_userId));
    }

    /// <summary>
    /// Failures piped from a faulted Ask are logged, then the run ends with a failure record and
    /// WorkerCompleted is sent.
    /// </summary>
    private void HandleFailure(Status.Failure failure)
    {
        _logger.Error(failure.Cause, "CleanupWorkerActor failed for user {UserId}.", _userId);
        CompleteWithFailure();
    }
}
