/*
 * Runs one user's sync session, starting and stopping the sync components in a fixed order.
 * StartSync stores the user id in the shared sync context and releases vault fonts held for that
 * user. It then starts the retry, eventual-consistency and retention-cleanup actors, runs database
 * maintenance, restores temporary activations, and starts the server sync, stream,
 * conflict-resolution and progress actors. StopSync winds these down in its own order, may persist
 * temporary records, resets the context and clears pending requests. Every step is awaited inside
 * ReceiveAsync handlers, so a start or stop finishes before the next message is taken. Activation,
 * deactivation and refresh messages are routed to child or injected actors.
 */
using Akka.Actor;
using Quanero.Database.Contracts.ActorMessages;
using Quanero.FontStorage.Contracts.ActorMessages;
using Quanero.Shareable.Actors.Abstract;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Core.Extensions;
using Quanero.Sync.Contracts.ActorMessages;
using Quanero.Sync.Contracts.Interfaces;

namespace Quanero.Sync.Actors;

public class FontSyncRequestWorker : QuaneroSupervisorReceiveActor
{
    #region Instance fields

    private readonly IActionActorWrapper _actionActorWrapper;
    private readonly IActorRef _crudDbActorRef;
    private readonly IActorRef _serverSyncManagerActor;
    private readonly IActorRef _streamManagerActor;
    private readonly IActorRef _conflictResolutionActor;
    private readonly IActorRef _syncUnsyncStreamManagerActor;
    private readonly IActorRef _syncProgressTrackerActor;
    private readonly IActorRef _syncUnsyncAuditHelperActor;
    private readonly IActorRef _fontVaultActor;
    private readonly ISyncContext _syncContext;
    private readonly IActorRef _activationDeactivationHandler;
    private readonly IActorRef _fontSyncRetryActor;
    private readonly IActorRef _eventualConsistencyActor;
    /// <summary>
    /// Nullable because this child exists only between StartSync and StopSync; a repeated StartSync
    /// reuses the existing one.
    /// </summary>
    private IActorRef? _dbRetentionCleanupActor;

    #endregion

    /// <summary>
    /// The six actor arguments come from FontSyncSupervisor in this order; the services come from
    /// the Akka DI resolver.
    /// </summary>
    public FontSyncRequestWorker(
        IActionActorWrapper actionActorWrapper,
        IActorDependencyResolver actorDependencyResolver,
        ISyncContext syncContext,
        IActorRef serverSyncManagerActor,
        IActorRef streamManagerActor,
        IActorRef conflictResolutionActor,
        IActorRef syncProgressTrackerActor,
        IActorRef syncUnsyncStreamManagerActor,
        IActorRef syncUnsyncAuditHelperActor) : base(actionActorWrapper)
    {
        _actionActorWrapper = actionActorWrapper;
        _syncContext = syncContext;
        _serverSyncManagerActor = serverSyncManagerActor;
        _streamManagerActor = streamManagerActor;
        _conflictResolutionActor = conflictResolutionActor;
        _syncProgressTrackerActor = syncProgressTrackerActor;
        _syncUnsyncStreamManagerActor = syncUnsyncStreamManagerActor;
        _syncUnsyncAuditHelperActor = syncUnsyncAuditHelperActor;
        _crudDbActorRef = actorDependencyResolver.GetRequiredActor(ActorRegistry.CrudDbActor);
        _fontVaultActor = actorDependencyResolver.GetRequiredServiceActor(ActorRegistry.FontVaultActor);
        // These three children are created once in the constructor and live as long as the worker,
        // unlike the retention cleanup actor.
        _activationDeactivationHandler = CreateFontActivationDeactivationRequestHandler();
        _fontSyncRetryActor = CreateFontSyncRetryActor();
        _eventualConsistencyActor = CreateEventualConsistencyActor();

        ReceiveAsync<StartSync>(HandleStartSyncAsync);
        ReceiveAsync<StopSync>(HandleStopSyncAsync);
        Receive<RefreshSync>(HandleRefreshSync);
        Receive<RetryFailedFontsResponse>(OnRetryFailedFontsResponse);
        // Forward keeps the original sender, so the handler's replies go to the requester rather
        // than to this worker.
        Receive<ActivateFonts>(message => _activationDeactivationHandler.Forward(message));
        Receive<DeactivateFonts>(message => _activationDeactivationHandler.Forward(message));
    }

    #region Private methods

    /// <summary>
    /// Refresh goes to the server sync manager and also triggers a retry of failed fonts. The retry
    /// actor later answers with RetryFailedFontsResponse, which restarts progress tracking.
    /// </summary>
    private void HandleRefreshSync(RefreshSync message)
    {
        Logger.Info("Refreshing sync for user {0}", _syncContext.UserId);
        _serverSyncManagerActor.Forward(message);
        _fontSyncRetryActor.Tell(RetryFailedFonts.Instance);
    }

    private void HandleRetryFailedFontsResponse()
    {
        Logger.Info("Restarting sync progress tracking for user {0}", _syncContext.UserId);
        _syncProgressTrackerActor.Tell(new RestartSyncProgress());
    }

    private IActorRef CreateFontActivationDeactivationRequestHandler()
    {
        var props = _actionActorWrapper.CreateProps<FontActivationDeactivationRequestWorker>(Context.System);
        return CreateActor(Context, props, nameof(FontActivationDeactivationRequestWorker), true);
    }

    private async Task HandleStartSyncAsync(StartSync message)
    {
        // Sender is captured before the first await, so the final reply goes to the actor that
        // sent StartSync.
        var originalSender = Sender;

        // Set user ID in context
        _syncContext.UserId = message.UserId;

        // Release any fonts still held for this user from a prior session.
        await _fontVaultActor.Ask<ReleaseAllFontsForGivenIdResponse>(new ReleaseAllFontsForGivenId(message.UserId));

        if (_dbRetentionCleanupActor is null)
        {
            // Created here rather than in the constructor because StopSync stops it and sets the
            // field back to null.
            _dbRetentionCleanupActor = CreateDbRetentionCleanupActor();
        }

        await _fontSyncRetryActor.Ask<StartFontSyncRetryResponse>(
            new StartFontSyncRetry(message.UserId));

        // The eventual consistency actor receives the same StartSync message that the other
        // managers receive.
        await _eventualConsistencyActor.Ask<StartSyncResponse>(message);

        // Maintenance runs before temp fonts are reactivated, so stuck and completed activation
        // requests are cleaned up before new activations are queued.
        await RunMaintenanceTasksAsync(_crudDbActorRef, message.UserId);

        // Reactivate temp fonts for this user and remember how many records were restored.
        var tempFontsReactivated = await ReactivateUserTempFontsAsync(message.UserId);
        // The stored value is the count of deleted temp records, not the number of successful
        // activations.
        _syncContext.UserTempActivatedFontsCount = tempFontsReactivated;

        // Start system snapshot audit recording on sync start
        _syncUnsyncAuditHelperActor.Tell(new StartSystemSnapshotAudit());

        // Start server sync manager
        var serverSyncResponse = await _serverSyncManagerActor.Ask<StartSyncResponse>(message);

        // A server sync failure is passed straight to the caller, and the stream,
        // conflict-resolution and progress actors are not started. Steps already taken, such as
        // the retry and retention-cleanup actors, stay as they are.
        if (serverSyncResponse.Exception is not null)
        {
            originalSender.Tell(serverSyncResponse);
            return;
        }

        // Start stream manager
        var streamResponse = await _streamManagerActor.Ask<StartSyncResponse>(message);

        await _syncUnsyncStreamManagerActor.Ask<StartSyncResponse>(message);

        // Initialize conflict resolution
        var conflictResponse = await _conflictResolutionActor.Ask<InitializeConflictResolutionResponse>(
            new InitializeConflictResolution());

        var syncProgressTrackerResponse = await _syncProgressTrackerActor.Ask<StartSyncResponse>(
            new StartSyncProgress(message.UserId, message.WorkspaceName));

        // Send success response
        originalSender.Tell(streamResponse);
    }

    private async Task HandleStopSyncAsync(StopSync message)
    {
        var originalSender = Sender;

        // Stop system snapshot audit recording before proceeding
        _syncUnsyncAuditHelperActor.Tell(new StopSystemSnapshotAudit());

        // The user id is read now because ResetContext near the end of this handler clears the
        // context.
        var userId = _syncContext.UserId;

        // Retain used fonts
        await _fontVaultActor.Ask<RetainUsedFontsResponse>(
            new RetainUsedFonts(userId));

        // The retry actor is stopped before the sync managers, so it sends no new retries while
        // they shut down.
        await _fontSyncRetryActor.Ask<StopFontSyncRetryResponse>(StopFontSyncRetry.Instance);

        await _eventualConsistencyActor.Ask<StopSyncResponse>(message);

        await StopActor(_dbRetentionCleanupActor);
        // Clearing the field lets the next StartSync create a fresh cleanup actor.
        _dbRetentionCleanupActor = null;

        // Stop sync progress tracker before other actors
        await _syncProgressTrackerActor.Ask<StopSyncResponse>(message);

        // Destroy conflict resolution
        await _conflictResolutionActor.Ask<DestroyConflictResolutionResponse>(
            new DestroyConflictResolution());

        // Stop all components
        await _serverSyncManagerActor.Ask<StopSyncResponse>(message);

        await _streamManagerActor.Ask<StopSyncResponse>(message);

        await _syncUnsyncStreamManagerActor.Ask<StopSyncResponse>(message);

        // Temporary records are persisted only when the caller asks for it, and only after all
        // managers have stopped.
        if (message.PersistTempRecords)
        {
            await PersistUserTempActivationRecordsAsync(_crudDbActorRef, userId);
        }

        // Reset context
        _syncContext.ResetContext();

        // Reset sync unsync pending requests
        await _crudDbActorRef.Ask<DeleteAllPendingRequestsResponse>(
            new DeleteAllPendingRequestsMessage());

        // Send success response
        originalSender.Tell(new StopSyncResponse());
    }

    /// <summary>
    /// Asks the database actor to persist the user's temporary activation records on stop sync.
    /// </summary>
    private static async Task PersistUserTempActivationRecordsAsync(IActorRef crudDbActor, string userId)
    {
        await crudDbActor.Ask<PersistUserTempActivationRecordsOnStopSyncResponse>(
            new PersistUserTempActivationRecordsOnStopSyncMessage(userId));
    }

    /// <summary>
    /// Deletes this user's queued temporary activation records and reactivates their fonts
    /// as manual activations. Returns the number of deleted records.
    /// </summary>
    private async Task<int> ReactivateUserTempFontsAsync(string userId)
    {
        // The deleted records drive reactivation: each one becomes a manual, UI-sourced activation
        // whose context is replaced with a TempFontRestore reason. With three deleted records, one
        // ActivateFonts carrying three entries is sent and 3 is returned; with none, no message is
        // sent and 0 is returned.
        var response = await _crudDbActorRef.Ask<DeleteUserTempActivationRecordsForUserIdResponse>(
            new DeleteUserTempActivationRecordsForUserIdMessage(userId));

        // The projection is lazy, so it is enumerated once by Any and again when the ActivateFonts
        // message reads it.
        var activations = response.DeletedRecords.Select(record => new ActivateFont
        {
            FontMd5 = record.FontMd5,
            ActivationType = Database.Contracts.Enums.ActivationType.Manual,
            Source = Database.Contracts.Enums.RequestSource.UI,
            ActivationContextUpdateMode = Database.Contracts.Enums.ActivationContextUpdateMode.Replace,
            ActivationContext = Database.Contracts.Helpers.ActivationContextHelper.CreateWithReason("TempFontRestore")
        });

        if (activations.Any())
        {
            _activationDeactivationHandler.Tell(new ActivateFonts(activations));
        }

        return response.DeletedRecords.Count;
    }

    private IActorRef CreateDbRetentionCleanupActor()
    {
        var props = _actionActorWrapper.CreateProps<DbRetentionCleanupActor>(Context.System);
        return CreateActor(Context, props, nameof(DbRetentionCleanupActor));
    }

    private IActorRef CreateFontSyncRetryActor()
    {
        // The retry actor receives this worker's parent as an extra constructor argument.
        var props = _actionActorWrapper.CreateProps<FontSyncRetryActor>(Context.System, Context.Parent);
        return CreateActor(Context, props, nameof(FontSyncRetryActor));
    }

    private IActorRef CreateEventualConsistencyActor()
    {
        var props = _actionActorWrapper.CreateProps<EventualConsistencyActor>(Context.System);
        return CreateActor(Context, props, nameof(EventualConsistencyActor));
    }

    private static async Task RunMaintenanceTasksAsync(IActorRef crudDbActor, string userId)
    {
        await crudDbActor.Ask<CorrectStuckFontActivationRequestsResponse>(
            new CorrectStuckFontActivationRequestsMessage());

        // The cutoff is the current UTC time, taken after stuck requests are corrected, so
        // completed requests up to that moment are in scope.
        var cutoffTime = DateTime.UtcNow;

        await crudDbActor.Ask<DeleteCompletedFontActivationRequestsResponse>(
            new DeleteCompletedFontActivationRequestsMessage(cutoffTime));

        // Each synced asset's processed state is reset for this user, so the sync that starts next
        // can process them again.
        await crudDbActor.Ask<ResetUserSyncedAssetsIsProcessedStateResponse>(
            new ResetUserSyncedAssetsIsProcessedStateMessage(userId));
    }

    /// <summary>
    /// The response content is ignored; its arrival alone restarts progress tracking.
    /// </summary>
    private void OnRetryFailedFontsResponse(RetryFailedFontsResponse _msg)
    {
        HandleRetryFailedFontsResponse();
    }

    #endregion
}
