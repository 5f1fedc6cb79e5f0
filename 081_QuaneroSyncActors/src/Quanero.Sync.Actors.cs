/*
 * An Akka actor that runs per-user font cleanup. It counts a user's fonts to create a progress
 * record, creates one child worker for each unfinished progress entry when activated, and starts
 * those workers on a one-shot timer only while the font registration stream is not Up. Database
 * work goes to the CRUD actor through Ask, and each result is piped back to Self inside a context
 * message that carries the original sender, so all state changes happen while the actor is
 * handling a message. Deactivation stops the workers, deletes completed progress rows, then
 * returns to the deactivated behavior. A separate path wipes unified records, unregisters fonts
 * and deletes the fonts cache folder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Akka.Actor;
using Akka.Event;
using Quanero.Database.Contracts.ActorMessages;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.Shareable.Actors.Abstract;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Status = Akka.Actor.Status;
using Quanero.Sync.Contracts.ActorMessages;
using Quanero.Sync.Contracts.Enums;
using Quanero.Sync.Contracts.Interfaces;

namespace Quanero.Sync.Actors;

public class FontCleanupManagerActor : QuaneroSupervisorReceiveActor
{
    private readonly IActorRef _crudDbActor;
    private readonly IActorRef _pubSubActor;
    private readonly IActorRef _fontSyncSupervisor;
    private readonly IFontRegistrationHelper _fontRegistrationHelper;
    private readonly IFileSystemHelper _fileSystemHelper;
    private readonly IApplicationPathHelper _applicationPathHelper;
    private readonly ISyncContext _syncContext;
    /// <summary>
    /// Pending timer that sends StartCleanupInAllWorkers; set back to null whenever it is
    /// cancelled.
    /// </summary>
    private ICancelable? _startCleanupSchedule;
    /// <summary>
    /// Live workers keyed by user id; an entry is removed when its worker is stopped or reports
    /// completion.
    /// </summary>
    private readonly Dictionary<string, IActorRef> _workers = new();
    /// <summary>
    /// Delay for every later schedule, taken from the most recent ActivateCleanup and clamped to
    /// zero or more; it stays 1 second until the first activation.
    /// </summary>
    private int _lastStartDelaySeconds = 1;

    public FontCleanupManagerActor(IActionActorWrapper actionActorWrapper, IFontRegistrationHelper fontRegistrationHelper, IFileSystemHelper fileSystemHelper, IApplicationPathHelper applicationPathHelper, ISyncContext syncContext, IActorRef crudDbActor, IActorRef pubSubActor, IActorRef fontSyncSupervisor) : base(actionActorWrapper)
    {
        _fontRegistrationHelper = fontRegistrationHelper;
        _fileSystemHelper = fileSystemHelper;
        _syncContext = syncContext;
        _crudDbActor = crudDbActor;
        _pubSubActor = pubSubActor;
        _fontSyncSupervisor = fontSyncSupervisor;
        _applicationPathHelper = applicationPathHelper;

        // Without an initial Become the actor would have no handlers, so it starts in the
        // deactivated behavior.
        SwitchToDeactivated();
    }

    private void SwitchToDeactivated()
    {
        Become(DeactivatedState);
    }

    private void SwitchToActivated()
    {
        Become(ActivatedState);
    }

    /// <summary>
    /// In this state DeactivateCleanup replies success at once without touching workers, and stream
    /// status, timer and worker-completion messages are not handled; CleanupAllFonts is accepted
    /// only here.
    /// </summary>
    private void DeactivatedState()
    {
        Receive<PrepareCleanup>(HandlePrepareCleanup);
        Receive<ActivateCleanup>(HandleActivateCleanup);
        Receive<DeactivateCleanup>(_ =>
        {
            Sender.Tell(new DeactivateCleanupResponse(true));
        });
        Receive<StopCleanup>(HandleStopCleanup);
        Receive<CleanupAllFonts>(_ => HandleCleanupAllFonts());
        Receive<GetCleanupProgress>(HandleGetCleanupProgress);
        Receive<GetAllCleanupProgress>(HandleGetAllCleanupProgress);
        Receive<PrepareCleanupContext>(HandlePrepareCleanupResult);
        Receive<ActivateCleanupContext>(HandleActivateCleanupResult);
        Receive<GetCleanupProgressContext>(HandleGetCleanupProgressResult);
        Receive<GetAllCleanupProgressContext>(HandleGetAllCleanupProgressResult);
        Receive<StopCleanupContext>(HandleStopCleanupResult);
        Receive<WorkerStoppedContext>(HandleWorkerStoppedResult);
        Receive<CleanupProgressChanged>(HandleCleanupProgressChangedFromWorker);
        Receive<PublishCleanupProgressContext>(HandlePublishCleanupProgressContext);
        Receive<DeactivateCleanupAfterDelete>(HandleDeactivateCleanupAfterDelete);
        Receive<CleanupAllFontsCompleted>(HandleCleanupAllFontsCompleted);
        Receive<Status.Failure>(HandleFailure);
    }

    /// <summary>
    /// Adds the stream status, timer, worker-completion and deactivation-completed handlers;
    /// CleanupAllFonts is not registered, so it goes unhandled while activated.
    /// </summary>
    private void ActivatedState()
    {
        Receive<PrepareCleanup>(HandlePrepareCleanup);
        Receive<ActivateCleanup>(HandleActivateCleanup);
        Receive<DeactivateCleanup>(HandleDeactivateCleanup);
        Receive<StopCleanup>(HandleStopCleanup);
        Receive<GetCleanupProgress>(HandleGetCleanupProgress);
        Receive<GetAllCleanupProgress>(HandleGetAllCleanupProgress);
        Receive<FontsRegistrationStreamStatusChanged>(HandleStreamStatusChanged);
        Receive<StartCleanupInAllWorkers>(HandleStartCleanupInAllWorkers);
        Receive<WorkerCompleted>(HandleWorkerCompleted);
        Receive<CleanupProgressChanged>(HandleCleanupProgressChangedFromWorker);
        Receive<PublishCleanupProgressContext>(HandlePublishCleanupProgressContext);
        Receive<DeactivateCleanupAfterDelete>(HandleDeactivateCleanupAfterDelete);
        Receive<PrepareCleanupContext>(HandlePrepareCleanupResult);
        Receive<GetCleanupProgressContext>(HandleGetCleanupProgressResult);
        Receive<GetAllCleanupProgressContext>(HandleGetAllCleanupProgressResult);
        Receive<StopCleanupContext>(HandleStopCleanupResult);
        Receive<ActivateCleanupContext>(HandleActivateCleanupResult);
        Receive<DeactivateCleanupCompleted>(HandleDeactivateCleanupCompleted);
        Receive<WorkerStoppedContext>(HandleWorkerStoppedResult);
        Receive<Status.Failure>(HandleFailure);
    }

    private void HandlePrepareCleanup(PrepareCleanup message)
    {
        // Sender is captured before the Ask because the piped result later arrives as a new
        // message, when Sender is no longer the original caller.
        var replyTo = Sender;

        _crudDbActor.Ask<GetFontsCountToCleanupForUserResponse>(
                new GetFontsCountToCleanupForUserMessage(message.UserId))
            .PipeTo(Self, success: response => new PrepareCleanupContext(
                message.UserId,
                message.WorkspaceName,
                response,
                replyTo));
    }

    /// <summary>
    /// If counting fails, the reply is Completed with zero fonts and UnknownError, and no row is
    /// written. Otherwise a count of 12 creates a Preparing row holding 12 in two positions with
    /// zeros between them, and the reply is Preparing with TotalFonts 12. The create is a Tell, so
    /// the reply does not wait for the write.
    /// </summary>
    private void HandlePrepareCleanupResult(PrepareCleanupContext context)
    {
        if (context.CountResponse.Exception != null)
        {
            Logger.Error(context.CountResponse.Exception,
                "PrepareCleanup failed for user {UserId}: could not count fonts.", context.UserId);
            context.ReplyTo.Tell(new PrepareCleanupResponse(
                context.UserId,
                FontCleanupStatus.Completed,
                TotalFonts: 0,
                ErrorCode: FontCleanUpErrorCode.UnknownError));
            return;
        }

        var totalFonts = context.CountResponse.Count;
        var progress = new FontCleanUpProgress(
            context.UserId,
            context.WorkspaceName,
            FontCleanupStatus.Preparing,
            totalFonts,
            0,
            0,
            0,
            totalFonts,
            FontCleanUpErrorCode.Default,
            DateTimeOffset.UtcNow,
            null);
        _crudDbActor.Tell(new CreateEntity<FontCleanUpProgress>(DbId.UnifiedDb, progress));
        Logger.Info("PrepareCleanup completed for user {UserId}: TotalFonts={TotalFonts}", context.UserId, totalFonts);
        context.ReplyTo.Tell(new PrepareCleanupResponse(context.UserId, FontCleanupStatus.Preparing, totalFonts, null));
    }

    private void HandleActivateCleanup(ActivateCleanup message)
    {
        var replyTo = Sender;
        Logger.Info("ActivateCleanup: querying cleanup progress entries.");
        // A negative delay such as -5 becomes 0, so the start timer fires with no wait.
        _lastStartDelaySeconds = Math.Max(0, message.StartDelaySeconds);
        _crudDbActor.Ask<FindAllEntitiesResponse<FontCleanUpProgress>>(new FindAllEntities<FontCleanUpProgress>(DbId.UnifiedDb)).PipeTo(Self, success: response => new ActivateCleanupContext(response, replyTo));
    }

    private void HandleActivateCleanupResult(ActivateCleanupContext context)
    {
        if (context.Response.Exception != null)
        {
            Logger.Error(context.Response.Exception, "ActivateCleanup failed: could not query cleanup progress entries.");
            context.ReplyTo.Tell(new ActivateCleanupResponse(false));
            return;
        }

        Logger.Info("ActivateCleanup: Found {Count} Cleanup Entries", context.Response.Entities.Count());
        foreach (var progress in context.Response.Entities)
        {
            // Skipping existing user ids keeps a second activation from creating a child with a
            // name already in use, which ActorOf rejects.
            if (progress.Status == FontCleanupStatus.Completed || _workers.ContainsKey(progress.UserId))
            {
                Logger.Info("ActivateCleanup: skipping worker for user {UserId} because it is already completed or already exists.", progress.UserId);
                continue;
            }

            var worker = Context.ActorOf(ActionActorWrapper.CreateProps<CleanupWorkerActor>(Context.System, progress.UserId, _crudDbActor, Self, _fontSyncSupervisor), $"cleanup-worker-{progress.UserId}");
            _workers[progress.UserId] = worker;
        }

        // The activated behavior handles the status events and the StartCleanupInAllWorkers
        // message that the next two steps produce.
        SwitchToActivated();
        _pubSubActor.Tell(new SubscribeToFontRegistrationStreamStatusChangeEvent(Self));
        StartCleanupSchedule();
        Logger.Info("ActivateCleanup: created {WorkerCount} workers.", _workers.Count);
        context.ReplyTo.Tell(new ActivateCleanupResponse(true));
        // A snapshot of all progress rows is published after the caller has been answered.
        PublishAllCleanupProgress();
    }

    private void HandleStreamStatusChanged(FontsRegistrationStreamStatusChanged message)
    {
        // Up cancels any pending start and Down schedules a new one; other statuses are ignored.
        switch (message.Status)
        {
            case FontRegistrationStreamStatus.Up:
                CancelStartCleanupSchedule();
                break;
            case FontRegistrationStreamStatus.Down:
                StartCleanupSchedule();
                break;
        }
    }

    private void CancelStartCleanupSchedule()
    {
        _startCleanupSchedule?.Cancel();
        _startCleanupSchedule = null;
    }

    private void UnsubscribeFromStreamStatus()
    {
        _pubSubActor.Tell(new UnsubscribeFromFontRegistrationStreamStatusChangeEvent(Self));
    }

    private void StartCleanupSchedule()
    {
        // This reads the shared context's current status rather than the last event. If the stream
        // is Up, nothing is scheduled until a Down event arrives.
        if (_syncContext.RegistrationStream.Status == FontRegistrationStreamStatus.Up)
        {
            Logger.Info("StartCleanupSchedule: font registration stream is Up; skipping schedule until stream is Down.");
            return;
        }

        _startCleanupSchedule = Context.System.Scheduler.ScheduleTellOnceCancelable(TimeSpan.FromSeconds(_lastStartDelaySeconds), Self, new StartCleanupInAllWorkers(), ActorRefs.NoSender);
    }

    /// <summary>
    /// The timer is cancelled and the subscription dropped first, so no start can fire while
    /// workers stop. ContinueWith maps any outcome of the stop, including a fault, to
    /// DeactivateCleanupCompleted.
    /// </summary>
    private void HandleDeactivateCleanup(DeactivateCleanup e)
    {
        var replyTo = Sender;
        CancelStartCleanupSchedule();
        UnsubscribeFromStreamStatus();
        StopAllWorkersAsync()
            .ContinueWith(_ => new DeactivateCleanupCompleted(replyTo))
            .PipeTo(Self);
    }

    private void HandleDeactivateCleanupCompleted(DeactivateCleanupCompleted msg)
    {
        // Only a successful Ask leads to DeactivateCleanupAfterDelete. A failed Ask arrives as
        // Status.Failure and is only logged, so the actor stays activated.
        _crudDbActor.Ask<DeleteCompletedCleanupProgressResponse>(
                new DeleteCompletedCleanupProgressMessage(DbId.UnifiedDb))
            .PipeTo(Self, success: _ => new DeactivateCleanupAfterDelete(msg.ReplyTo));
    }

    private void HandleDeactivateCleanupAfterDelete(DeactivateCleanupAfterDelete context)
    {
        SwitchToDeactivated();

        Logger.Info("DeactivateCleanup: all workers stopped, completed entries deleted.");
        context.ReplyTo.Tell(new DeactivateCleanupResponse(true));
        PublishAllCleanupProgress();
    }

    /// <summary>
    /// The worker is removed from the map before it stops, so nothing else is sent to it. Whether
    /// or not a worker existed, the flow continues to the progress-row delete.
    /// </summary>
    private void HandleStopCleanup(StopCleanup message)
    {
        var replyTo = Sender;

        if (_workers.TryGetValue(message.UserId, out var workerRef))
        {
            workerRef.Tell(new StopWorker());
            _workers.Remove(message.UserId);

            StopActor(workerRef)
                .ContinueWith(_ => new WorkerStoppedContext(message.UserId, true, replyTo))
                .PipeTo(Self);
            return;
        }

        Self.Tell(new WorkerStoppedContext(message.UserId, false, replyTo));
    }

    private void HandleWorkerStoppedResult(WorkerStoppedContext context)
    {
        // The stopped flag in the context is not used here. The reply's WasStopped comes from
        // whether the delete succeeded.
        DeleteCleanupProgress(context.UserId, context.ReplyTo);
    }

    private void DeleteCleanupProgress(string userId, IActorRef replyTo)
    {
        // Only userId varies in this entity; the other fields are fixed values.
        var progress = new FontCleanUpProgress(
            userId,
            string.Empty,
            FontCleanupStatus.NotStarted,
            0,
            0,
            0,
            0,
            0,
            FontCleanUpErrorCode.Stopped,
            DateTimeOffset.UtcNow,
            null);

        _crudDbActor.Ask<DeleteEntityResponse<FontCleanUpProgress>>(new DeleteEntity<FontCleanUpProgress>(DbId.UnifiedDb, progress))
            .PipeTo(Self, success: response => new StopCleanupContext(userId, response.Exception == null, replyTo));
    }

    private void HandleStopCleanupResult(StopCleanupContext context)
    {
        Logger.Info("StopCleanup for user {UserId}: WasStopped={WasStopped}", context.UserId, context.WasStopped);
        context.ReplyTo.Tell(new StopCleanupResponse(context.UserId, context.WasStopped));
    }

    /// <summary>
    /// Step 1 is a set of fire-and-forget Tells that are not awaited. The unregister call runs
    /// synchronously while this message is handled. If it fails completely, the reply is false with
    /// whatever failed paths it returned, and the cache is left alone.
    /// </summary>
    private void HandleCleanupAllFonts()
    {
        var replyTo = Sender;

        // Step 1: Clear all Unified records
        _crudDbActor.Tell(new DeleteAllEntities<UserSyncedAsset>(DbId.UnifiedDb));
        _crudDbActor.Tell(new DeleteAllEntities<FontActivationRequest>(DbId.UnifiedDb));
        _crudDbActor.Tell(new DeleteAllEntities<FontDownloadRequest>(DbId.UnifiedDb));
        _crudDbActor.Tell(new DeleteAllEntities<UserTempActivationRecord>(DbId.UnifiedDb));
        _crudDbActor.Tell(new DeleteAllEntities<FontSyncUnsyncRequest>(DbId.UnifiedDb));

        // Step 2: Unregister all registered fonts
        var (unregisterError, failedPaths) = _fontRegistrationHelper.UnregisterAllObleZo();

        if (unregisterError != null)
        {
            Logger.Error(unregisterError, "CleanupAllFonts: UnregisterAllObleZo failed completely.");
            replyTo.Tell(new CleanupAllFontsResponse(false, failedPaths));
            return;
        }

        // Step 2b: Reconcile activation records with the paths that failed to unregister.
        _crudDbActor.Tell(new ReconcileActivationRecordsAfterCleanup
        {
            DbId = DbId.UnifiedDb,
            FailedPaths = failedPaths
        });

        // Step 3: Delete cache files and FontCacheRecords
        DeleteAllCacheRecordsAsync()
        .PipeTo(Self,
            success: () => new CleanupAllFontsCompleted(replyTo, failedPaths),
            failure: ex =>
            {
                replyTo.Tell(new CleanupAllFontsResponse(false, failedPaths));
                return new Status.Failure(ex);
            });
    }

    private static void HandleCleanupAllFontsCompleted(CleanupAllFontsCompleted context)
    {
        context.ReplyTo.Tell(new CleanupAllFontsResponse(true, context.OriginalFailedPaths));
    }

    /// <summary>
    /// The folder is deleted before the database call, and its result is checked last, so the
    /// records are deleted even if the folder delete fails. A database exception is thrown in
    /// preference to the folder error.
    /// </summary>
    private async Task DeleteAllCacheRecordsAsync()
    {
        // Delete the entire Fonts cache folder from disk in one shot
        var fontsFolder = _applicationPathHelper.GetFolder(ApplicationFolder.Fonts);
        var folderDeleted = _fileSystemHelper.DeleteFileOrFolder(fontsFolder);

        // Delete all FontCacheRecord entries
        var response = await _crudDbActor.Ask<object?>(new DeleteAllEntities<FontCacheRecord>(DbId.UnifiedDb));

        // Either failure faults the task, so the caller is told the cleanup failed.
        if (response is DeleteAllEntitiesResponse<FontCacheRecord> { Exception: { } exception })
            throw exception;
        if (!folderDeleted)
            throw new InvalidOperationException($"Failed to delete fonts cache folder {fontsFolder}");
    }

    private void HandleGetCleanupProgress(GetCleanupProgress request)
    {
        var replyTo = Sender;
        _crudDbActor.Ask<FindEntityByIdResponse<FontCleanUpProgress>>(new FindEntityById<FontCleanUpProgress>(DbId.UnifiedDb, request.UserId))
            .PipeTo(Self, success: response => new GetCleanupProgressContext(request.UserId, response, replyTo));
    }

    private static void HandleGetCleanupProgressResult(GetCleanupProgressContext context)
    {
        // A user with no stored row gets a NotStarted progress with an empty workspace, zero
        // counts and the Default error code.
        var progress = context.ProgressResponse.Entity ?? new FontCleanUpProgress(
            context.UserId,
            string.Empty,
            FontCleanupStatus.NotStarted,
            0,
            0,
            0,
            0,
            0,
            FontCleanUpErrorCode.Default,
            DateTimeOffset.UtcNow,
            null);

        context.ReplyTo.Tell(new GetCleanupProgressResponse(progress));
    }

    private void HandleGetAllCleanupProgress(GetAllCleanupProgress _)
    {
        var replyTo = Sender;
        _crudDbActor.Ask<FindAllEntitiesResponse<FontCleanUpProgress>>(new FindAllEntities<FontCleanUpProgress>(DbId.UnifiedDb))
            .PipeTo(Self, success: response => new GetAllCleanupProgressContext(response, replyTo));
    }

    private static void HandleGetAllCleanupProgressResult(GetAllCleanupProgressContext context)
    {
        var replyTo = context.ReplyTo;
        // The response's Exception is not checked here, so the reply lists whatever entities came
        // back.
        var progresses = new List<FontCleanUpProgress>();
        progresses.AddRange(context.Response.Entities);
        replyTo.Tell(new GetAllCleanupProgressResponse(progresses));
    }

    private void HandleStartCleanupInAllWorkers(StartCleanupInAllWorkers _)
    {
        // After the start fires, later stream status changes no longer pause cleanup, and the
        // timer reference is cleared.
        UnsubscribeFromStreamStatus();
        CancelStartCleanupSchedule();

        foreach (var workerRef in _workers.Values)
        {
            // The path name is the full child name, cleanup-worker-{userId}, not the bare user id.
            Logger.Info("StartCleanupInAllWorkers: starting cleanup for user {UserId}.", workerRef.Path.Name);
            workerRef.Tell(new StartCleanup());
        }
    }

    private void HandleWorkerCompleted(WorkerCompleted message)
    {
        // The entry is removed only if the sender is the registered worker, so a completion from
        // an older worker for the same user does not drop a newer one. The sender is stopped in
        // every case, and the stop task is discarded.
        if (_workers.TryGetValue(message.UserId, out var existing) && existing.Equals(Sender))
        {
            _workers.Remove(message.UserId);
        }

        _ = StopActor(Sender);

        Logger.Info("Worker completed for user {UserId}.", message.UserId);
    }

    private async Task StopAllWorkersAsync()
    {
        var tasks = new List<Task>();
        // This iterates over a copy of the keys while removing entries from the dictionary. Each
        // worker is told StopWorker before its actor is stopped.
        foreach (var userId in _workers.Keys.ToList())
        {
            if (_workers.TryGetValue(userId, out var workerRef))
            {
                workerRef.Tell(new StopWorker());
                _workers.Remove(userId);
                tasks.Add(StopActor(workerRef));
            }
        }

        await Task.WhenAll(tasks);
    }

    private void HandleFailure(Status.Failure failure)
    {
        // Failures from piped Asks and cleanup tasks end here and are only logged; no state
        // changes.
        Logger.Error(failure.Cause, "FontCleanupManagerActor received unexpected failure.");
    }

    private void HandleCleanupProgressChangedFromWorker(CleanupProgressChanged msg)
    {
        // Worker progress updates are forwarded unchanged to the pub-sub actor.
        _pubSubActor.Tell(msg);
    }

    private void PublishAllCleanupProgress()
    {
        _crudDbActor.Ask<FindAllEntitiesResponse<FontCleanUpProgress>>(new FindAllEntities<FontCleanUpProgress>(DbId.UnifiedDb))
            .PipeTo(Self, success: response => new PublishCleanupProgressContext(response));
    }

    private void HandlePublishCleanupProgressContext(PublishCleanupProgressContext context)
    {
        // If the query fails, an empty list is published instead of partial data.
        var progresses = context.Response.Exception == null
            ? new List<FontCleanUpProgress>(context.Response.Entities)
            : new List<FontCleanUpProgress>();
        _pubSubActor.Tell(new CleanupProgressChanged(progresses, true));
    }
}
