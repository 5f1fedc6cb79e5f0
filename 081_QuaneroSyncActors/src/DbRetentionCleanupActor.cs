/*
 * Deletes old database rows on a timer. PreStart starts a periodic timer that sends a private tick
 * at once and then every configured number of hours. Each tick runs three deletions in a row
 * through the CRUD database actor, each with a cutoff equal to the current UTC time minus a
 * retention period in days.
 */
using Akka.Actor;
using Akka.Event;
using Microsoft.Extensions.Options;
using Quanero.Database.Contracts.ActorMessages;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Sync.Contracts.Config;

namespace Quanero.Sync.Actors;

/// <summary>
/// Periodically purges stale records from database tables to control data growth.
///
/// SCHEDULE (controlled by SyncConfig.DbRetentionCleanupIntervalHours, first run at start):
/// - Every X hours: remove completed FontActivationRequest / FontSyncUnsyncRequest rows
///   older than CompletedRequestRetentionDays.
/// - Every X hours: remove stale deactivated records older than
///   DeactivatedRecordRetentionDays.
/// </summary>
public class DbRetentionCleanupActor : ReceiveActor, IWithTimers
{
    #region Fields

    private readonly ILoggingAdapter _logger = Context.GetLogger();
    private readonly IActorRef _crudDbActor;
    private readonly SyncConfig _config;

    private const string TimerKey = "db-retention-cleanup";

    /// <summary>
    /// Akka.NET assigns the scheduler for IWithTimers actors before PreStart; null! only silences
    /// the nullable warning.
    /// </summary>
    public ITimerScheduler Timers { get; set; } = null!;

    #endregion

    #region Constructor

    public DbRetentionCleanupActor(
        IActorDependencyResolver actorDependencyResolver,
        IOptions<SyncConfig> syncConfig)
    {
        _crudDbActor = actorDependencyResolver.GetRequiredServiceActor(ActorRegistry.CrudDatabaseActor);
        _config = syncConfig.Value;

        // ReceiveAsync holds the next tick until the current cleanup has finished, so runs do not
        // overlap.
        ReceiveAsync<RetentionCleanupTick>(_ => RunCleanupAsync());
    }

    #endregion

    #region Timer

    protected override void PreStart()
    {
        base.PreStart();

        TimeSpan interval = TimeSpan.FromHours(_config.DbRetentionCleanupIntervalHours);
        // With a zero initial delay the first cleanup runs at start; for example, an interval
        // setting of 6 repeats it every six hours. The timer stops with the actor.
        Timers?.StartPeriodicTimer(TimerKey, new RetentionCleanupTick(), TimeSpan.Zero, interval);
    }

    #endregion

    #region Cleanup

    private async Task RunCleanupAsync()
    {
        // The purges run in order; if one Ask throws, the later purges are skipped until the next
        // tick.
        await PurgeCompletedActivationRequestsAsync();
        await PurgeCompletedSyncUnsyncRequestsAsync();
        await PurgeStaleDeactivatedRecordsAsync();
    }

    private async Task PurgeCompletedActivationRequestsAsync()
    {
        // For example, a CompletedRequestRetentionDays of 7 sets the cutoff seven days before the
        // current UTC time.
        DateTime cutoff = DateTime.UtcNow.AddDays(-_config.CompletedRequestRetentionDays);
        await _crudDbActor.Ask<DeleteCompletedFontActivationRequestsResponse>(
            new DeleteCompletedFontActivationRequestsMessage(cutoff));
    }

    private async Task PurgeCompletedSyncUnsyncRequestsAsync()
    {
        DateTime cutoff = DateTime.UtcNow.AddDays(-_config.CompletedRequestRetentionDays);
        await _crudDbActor.Ask<DeleteCompletedFontSyncUnsyncRequestsResponse>(
            new DeleteCompletedFontSyncUnsyncRequestsMessage(cutoff));
    }

    private async Task PurgeStaleDeactivatedRecordsAsync()
    {
        DateTime cutoff = DateTime.UtcNow.AddDays(-_config.DeactivatedRecordRetentionDays);
        DeleteStaleDeactivatedRecordsResponse response =
            await _crudDbActor.Ask<DeleteStaleDeactivatedRecordsResponse>(
                new DeleteStaleDeactivatedRecordsMessage(cutoff));

        // Of the three purges, only this one logs, and only when it deleted at least one row.
        if (response.DeletedCount > 0)
        {
            _logger.Info("DbRetentionCleanup: Purged {0} stale deactivated remote records", response.DeletedCount);
        }
    }

    #endregion

    #region Internal Messages

    private sealed record RetentionCleanupTick;

    #endregion
}
