/*
 * Runs a recurring background maintenance pass while sync is active. Between StartSync and
 * StopSync a single-shot timer delivers a tick, and each tick starts an async pass that runs in
 * two steps. First it asks the database actor for deactivated remote records that lack metadata
 * and has the font vault actor fetch metadata for their MD5s. Then it asks the vault to delete
 * unused 3Pf fonts. The pass result is piped back to this actor as CleanupCompleted, so the
 * in-progress and pending flags change only while the actor handles messages. Ticks and completed
 * local scans that arrive mid-pass collapse into one follow-up pass that runs right after the
 * current one; otherwise the next pass waits the configured interval.
 */
using Akka.Actor;
using Akka.Event;
using Microsoft.Extensions.Options;
using Quanero.Database.Contracts.ActorMessages;
using Quanero.Database.Contracts.Enums;
using Quanero.FontStorage.Contracts.ActorMessages;
using Quanero.InstalledFonts.Contracts.ActorMessages;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Sync.Contracts.ActorMessages;
using Quanero.Sync.Contracts.Config;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
namespace Quanero.Sync.Actors
{
    public class EventualConsistencyActor : ReceiveActor, IWithTimers
    {
        /// <summary>
        /// Number of MD5s per metadata fetch request; batches are run with a concurrency limit of
        /// one.
        /// </summary>
        private const int BatchSize = 25;
        private readonly IActorRef _installedFontsSupervisor;
        private readonly IActorRef _fontVaultActor;
        private readonly IActorRef _crudDbActor;
        private readonly SyncConfig _syncConfig;
        private readonly IBatchOperationExecutor _batchOperationExecutor;
        private readonly ILoggingAdapter _logger = Akka.Event.Logging.GetLogger(Context);
        /// <summary>
        /// Cancelled on StopSync so a running pass can stop, and replaced on each StartSync because
        /// a cancelled source cannot be reused.
        /// </summary>
        private CancellationTokenSource _cleanupCancellationTokenSource = new CancellationTokenSource();
        /// <summary>
        /// True from the start of a pass until its CleanupCompleted is handled; it prevents passes
        /// from overlapping.
        /// </summary>
        private bool _cleanupInProgress = false;
        /// <summary>
        /// Set when a tick or a completed scan arrives during a pass, so one immediate follow-up
        /// runs afterwards; several such events collapse into a single follow-up.
        /// </summary>
        private bool _cleanupPending = false;
        // Store the current UserId for eventual consistency operations
        // Will be set when transitioning to Active state
        private string? _userId = null;

        /// <summary>
        /// Set by Akka because the actor implements IWithTimers; the null-conditional calls below
        /// tolerate it being unset.
        /// </summary>
        public ITimerScheduler Timers { get; set; } = null!;

        /// <summary>
        /// All scheduling uses this one key, so starting a timer replaces any pending tick and at
        /// most one tick is ever queued.
        /// </summary>
        private const string ScheduledCleanupTimerKey = "scheduled-cleanup-timer";

        public EventualConsistencyActor(
            IActorDependencyResolver actorDependencyResolver,
            IOptions<SyncConfig> syncConfigOptions,
            IBatchOperationExecutor batchOperationExecutor
            )
        {
            _installedFontsSupervisor = actorDependencyResolver.GetRequiredServiceActor(ActorRegistry.InstalledFontsMonitoringSupervisor);
            _fontVaultActor = actorDependencyResolver.GetRequiredServiceActor(ActorRegistry.FontVault);
            _crudDbActor = actorDependencyResolver.GetRequiredServiceActor(ActorRegistry.CrudDb);
            _syncConfig = syncConfigOptions.Value;
            _batchOperationExecutor = batchOperationExecutor;

            // Start in Idle state - passive, waiting for StartSync
            Become(Idle);
        }

        /// <summary>
        /// A StopSync here is only acknowledged. A CleanupCompleted that arrives after stopping is
        /// dropped as stale, because stopping cleared the in-progress flag.
        /// </summary>
        private void Idle()
        {
            Receive<StartSync>(HandleStart);
            Receive<StopSync>(_ =>
            {
                Sender.Tell(new StopSyncResponse());
            });
            Receive<CleanupCompleted>(HandleCleanupCompleted);
            ReceiveAny(IgnoreMessage);
        }

        /// <summary>
        /// A repeated StartSync is acknowledged without resetting the user id, flags or timer.
        /// </summary>
        private void Active()
        {
            Receive<StartSync>(_ =>
            {
                Sender.Tell(new StartSyncResponse());
            });
            Receive<StopSync>(HandleStop);
            Receive<LocalFontsScanStatusChanged>(HandleLocalFontsScanStatusChanged);
            Receive<ScheduledCleanupTick>(_ => HandleScheduledCleanup());
            Receive<CleanupCompleted>(HandleCleanupCompleted);
            ReceiveAny(IgnoreMessage);
        }

        private void IgnoreMessage(object msg)
        {
            _logger.Debug("[EventualConsistency] Ignoring {MessageType}", msg.GetType().Name);
        }

        #region Message Handlers

        /// <summary>
        /// Resetting the flags here also makes a completion from a pass started before an earlier
        /// stop look stale. The first tick is scheduled at the full configured interval.
        /// </summary>
        private void HandleStart(StartSync message)
        {
            _logger.Info("[EventualConsistency] Starting - transitioning to Active");

            _userId = message.UserId;

            DisposeCancellationTokenSource();
            _cleanupCancellationTokenSource = new CancellationTokenSource();
            _cleanupInProgress = false;
            _cleanupPending = false;

            SubscribeToLocalFontScanStatus();
            ScheduleNextCleanup();

            Become(Active);
            Sender.Tell(new StartSyncResponse());
        }

        /// <summary>
        /// The token is cancelled, not disposed, so a running pass can observe it; that pass's
        /// completion arrives later and is ignored, since the flag is cleared here.
        /// </summary>
        private void HandleStop(StopSync e)
        {
            _logger.Info("[EventualConsistency] Stopping - transitioning to Idle");

            _userId = null;

            _cleanupCancellationTokenSource.Cancel();
            _cleanupInProgress = false;
            _cleanupPending = false;

            UnsubscribeFromLocalFontScanStatus();
            CancelScheduledCleanup();

            Become(Idle);
            Sender.Tell(new StopSyncResponse());
        }

        /// <summary>
        /// Only a Completed scan counts. If no pass is running, the single timer is restarted with
        /// the shorter delay in minutes, which replaces a pending interval tick.
        /// </summary>
        private void HandleLocalFontsScanStatusChanged(LocalFontsScanStatusChanged message)
        {
            if (message.Result.Status != Quanero.InstalledFonts.Contracts.Enums.LocalFontsScanStatus.Completed)
                return;

            if (_cleanupInProgress)
            {
                _cleanupPending = true;
                _logger.Info("Local fonts scan completed while cleanup in progress; marked pending");
                return;
            }

            _logger.Info("Local fonts scan completed, scheduling eventual consistency operations");

            ScheduleNextCleanup(TimeSpan.FromMinutes(_syncConfig.EventualConsistencyAfterLocalScanDelayMinutes));
        }

        /// <summary>
        /// PipeTo turns a true result into a successful CleanupCompleted and any exception,
        /// cancellation included, into a failed one carrying that exception.
        /// </summary>
        private void HandleScheduledCleanup()
        {
            if (_cleanupInProgress)
            {
                _cleanupPending = true;
                _logger.Info("Scheduled cleanup tick while cleanup in progress; marked pending");
                return;
            }

            _logger.Info("Scheduled cleanup tick triggered");

            _cleanupInProgress = true;
            _cleanupPending = false;

            PerformConsistencyOperations(_cleanupCancellationTokenSource.Token).PipeTo(Self,
                success: (success) => new CleanupCompleted(success),
                failure: ex => new CleanupCompleted(false, ex));
        }

        private sealed record ScheduledCleanupTick;
        private sealed record CleanupCompleted(bool Success, Exception? Exception = null);

        /// <summary>
        /// Success or failure, the timer is restarted, so the cycle continues after errors: with
        /// zero delay if a follow-up is pending, otherwise at the configured interval.
        /// </summary>
        private void HandleCleanupCompleted(CleanupCompleted message)
        {
            if (!_cleanupInProgress)
            {
                _logger.Info("[EventualConsistency] Ignoring stale cleanup completion");
                return;
            }

            _cleanupInProgress = false;

            if (message.Success)
            {
                _logger.Info("[EventualConsistency] Cleanup completed successfully");
            }
            else
            {
                _logger.Error(message.Exception, "[EventualConsistency] Error performing operations");
            }

            if (_cleanupPending)
            {
                _cleanupPending = false;
                _logger.Info("[EventualConsistency] Pending cleanup requested; scheduling follow-up");
                ScheduleNextCleanup(TimeSpan.Zero);
                return;
            }

            ScheduleNextCleanup();
        }

        #endregion

        #region Operations

        /// <summary>
        /// The two steps run in sequence, so the deletion runs only if the metadata fetch did not
        /// throw; the method returns true only when both finish.
        /// </summary>
        private async Task<bool> PerformConsistencyOperations(CancellationToken cancellationToken)
        {
            _logger.Info("[EventualConsistency] Performing operations");
            await FetchMetaDataForRemoteFonts(cancellationToken);
            await _fontVaultActor.Ask<DeleteUnused3PfFontsResponse>(new DeleteUnused3PfFontsMessage(), cancellationToken);
            return true;
        }

        /// <summary>
        /// Without a user id the fetch is skipped, but the deletion in PerformConsistencyOperations
        /// still runs.
        /// </summary>
        private async Task FetchMetaDataForRemoteFonts(CancellationToken cancellationToken)
        {
            if (string.IsNullOrEmpty(_userId))
            {
                _logger.Info("[EventualConsistency] Skipping metadata fetch - no userId");
                return;
            }

            _logger.Info("[EventualConsistency] Fetching metadata for Deactivated Remote fonts without metadata for user {0}", _userId);
            var existingRemoteGoOnFonts = await _crudDbActor.Ask<GetAllRemoteRecordsWithoutMetaDataResponse>(new GetAllRemoteRecordsWithoutMetaDataMessage(_userId, FontActivationState.Deactivated), cancellationToken);
            // Empty MD5s are dropped and duplicates merged; for example, records with MD5s a, a,
            // "" and b yield [a, b].
            var md5sWithoutMetadata = existingRemoteGoOnFonts.Records
                .Select(r => r.FontMd5)
                .Where(md5 => !string.IsNullOrEmpty(md5))
                .Distinct()
                .ToList();

            if (md5sWithoutMetadata.Count == 0)
            {
                _logger.Info("[EventualConsistency] All Deactivated Remote fonts have metadata");
                return;
            }

            _logger.Info("[EventualConsistency] Fetching metadata for {Count} fonts in batches of {BatchSize}", md5sWithoutMetadata.Count, BatchSize);

            await _batchOperationExecutor.ExecuteAsync(
                md5sWithoutMetadata,
                async (md5s, ct) =>
                {
                    await _fontVaultActor.Ask<FetchFontMetaDataByMdFivesResponse>(new FetchFontMetaDataByMdFives(md5s.ToArray(), "background"), ct);
                },
                batchSize: BatchSize,
                concurrencyLimit: 1,
                cancellationToken: cancellationToken);
        }

        /// <summary>
        /// A null interval means the configured hours, so with a setting of 6 the next tick fires
        /// in six hours; TimeSpan.Zero fires at once.
        /// </summary>
        private void ScheduleNextCleanup(TimeSpan? interval = null)
        {
            CancelScheduledCleanup();

            var delay = interval ?? TimeSpan.FromHours(_syncConfig.EventualConsistencyIntervalHours);
            Timers?.StartSingleTimer(
                ScheduledCleanupTimerKey,
                new ScheduledCleanupTick(),
                delay);

            _logger.Info("[EventualConsistency] Next cleanup scheduled in {Delay}", delay);
        }

        private void CancelScheduledCleanup()
        {
            Timers?.Cancel(ScheduledCleanupTimerKey);
        }

        /// <summary>
        /// Registers Self with the installed-fonts supervisor, which is where
        /// LocalFontsScanStatusChanged messages come from.
        /// </summary>
        private void SubscribeToLocalFontScanStatus()
        {
            _installedFontsSupervisor.Tell(new SubscribeToLocalFontScanStatusChanged(Self));
        }

        private void UnsubscribeFromLocalFontScanStatus()
        {
            _installedFontsSupervisor.Tell(new UnsubscribeFromLocalFontScanStatusChanged(Self));
        }

        private void DisposeCancellationTokenSource()
        {
            _cleanupCancellationTokenSource.Dispose();
        }

        /// <summary>
        /// Runs on every stop of the actor, so it sends an unsubscribe and cancels the timer even
        /// if the actor is in Idle.
        /// </summary>
        protected override void PostStop()
        {
            DisposeCancellationTokenSource();
            UnsubscribeFromLocalFontScanStatus();
            CancelScheduledCleanup();
            base.PostStop();
        }

        #endregion


    }
}
