/*
 * Deactivates activated remote fonts once the machine has been offline for at least a configured
 * number of days, and reactivates them when the network returns. Network status pushes from the
 * offline-state actor drive the timing: a one-shot timer set on going offline, a check at startup
 * and a repeating 24-hour check each send CheckOfflineThreshold, which asks for the current status
 * and compares PreviousStateDuration with the threshold. Deactivation loads activated remote
 * records, saves them as OfflineFontRecords, broadcasts a ZeroMQ notice and asks the font sync
 * supervisor to deactivate them. An online event reads those records back, requests reactivation
 * and empties the table on success. _deactivationInProgress keeps runs from overlapping, and
 * _reactivationPending defers an online event that arrives mid-deactivation.
 */
using Akka.Actor;
using Akka.Event;
using Microsoft.Extensions.Options;
using Quanero.Database.Contracts.ActorMessages;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Helpers;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.OfflineMode.Contracts.ActorMessages;
using Quanero.OfflineMode.Contracts.Config;
using Quanero.ZeroMqDealer.Contracts.Interfaces;
using System.Text.Json;

using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Sync.Contracts.ActorMessages;

namespace Quanero.OfflineMode;

/// <summary>
/// Akka runs each Receive handler for one message at a time, so the mutable fields below are only
/// touched between messages and need no locking.
/// </summary>
public class OfflineFontDeactivationActor : ReceiveActor
{
    private readonly ILoggingAdapter _logger;
    private readonly IActorRef _offlineStateActor;
    private readonly IActorRef _fontSyncSupervisor;
    private readonly IActorRef _crudDbActor;
    private readonly IZeroMqClient _zeroMqClient;
    private readonly OfflineModeConfig _config;

    /// <summary>
    /// One-shot timer armed on each offline event; it is cancelled and nulled on an online event
    /// and replaced when another offline event arrives.
    /// </summary>
    private ICancelable? _scheduledThresholdCheck;
    /// <summary>
    /// Repeating daily timer, kept only so PostStop can cancel it.
    /// </summary>
    private ICancelable? _recurringDailyCheck;
    /// <summary>
    /// True from HandleDeactivateFonts until DeactivationSuccess, DeactivationFailed or an early
    /// exit in HandleActivatedFontsLoaded. It makes threshold checks and duplicate triggers return
    /// early and decides how HandleFailure reads a Status.Failure.
    /// </summary>
    private bool _deactivationInProgress;
    /// <summary>
    /// Count of the last list sent for deactivation or reactivation; both paths overwrite it and it
    /// is used only in success logs.
    /// </summary>
    private int _fontListCount;
    /// <summary>
    /// Set when an online event arrives during deactivation; cleared by a later offline event or
    /// consumed by ResumePendingReactivation.
    /// </summary>
    private bool _reactivationPending;

    /// <summary>
    /// Broadcast target passed to SendEvent in BroadcastDeactivationStart.
    /// </summary>
    private const string TargetAll = "ALL";

    public OfflineFontDeactivationActor(
        IActorDependencyResolver actorDependencyResolver,
        IZeroMqClient zeroMqClient,
        IOptions<OfflineModeConfig> config)
    {
        // Handlers are registered in the constructor, so the subscription and the startup check
        // below are queued messages that run only after construction finishes.
        _logger = Context.GetLogger();
        _offlineStateActor = actorDependencyResolver.GetRequiredServiceActor(Shareable.Contracts.Enums.ActorRegistry.OfflineState);
        _fontSyncSupervisor = actorDependencyResolver.GetRequiredServiceActor(Shareable.Contracts.Enums.ActorRegistry.FontSyncSupervisor);
        _crudDbActor = actorDependencyResolver.GetRequiredServiceActor(Shareable.Contracts.Enums.ActorRegistry.CrudDb);
        _zeroMqClient = zeroMqClient;
        _config = config.Value;

        // Subscribe to network status changes
        _offlineStateActor.Tell(new SubscribeToNetworkStatusChangedEvent(Self));

        // Listen for network status events (push notifications)
        Receive<NetworkStatusChangedEvent>(HandleNetworkStatusChanged);

        // Listen for check requests (scheduled or manual)
        Receive<CheckOfflineThreshold>(_ => HandleCheckOfflineThreshold());

        // Listen for network status response from OfflineState
        Receive<GetNetworkStatusResponse>(HandleNetworkStatusResponse);

        // Listen for manual trigger (bypasses threshold check)
        Receive<TriggerDeactivation>(_ => HandleDeactivateFonts());

        // Listen for completion (for when threshold not exceeded)
        Receive<ThresholdCheckCompleted>(_ => { /* Just complete, no action needed */ });

        // Listen for activated fonts loaded from database
        Receive<GetFontActivationRecordsBySourceAndStateResponse>(HandleActivatedFontsLoaded);

        // Listen for offline fonts loaded from database
        Receive<FindAllEntitiesResponse<OfflineFontRecord>>(HandleOfflineFontsLoaded);

        // Listen for deactivation response
        Receive<DeactivationResponse>((msg) => msg.Handle(this));

        // Listen for re-activation response
        Receive<ReactivationResponse>((msg) => msg.Handle(this));

        // Listen for font activation/deactivation responses from FontSyncActor
        Receive<FontActivationDeactivationResponse>(HandleFontOperationResponse);

        // Listen for deactivation success
        Receive<DeactivationSuccess>(_ =>
        {
            // The flag is cleared before resuming so the deferred reactivation and later threshold
            // checks are no longer blocked.
            _deactivationInProgress = false;
            ResumePendingReactivation();
        });

        // Listen for deactivation failure
        Receive<DeactivationFailed>(_ =>
        {
            _deactivationInProgress = false;
            _logger.Warning("Offline font deactivation process failed. Will retry on next threshold check or manual trigger");
            ResumePendingReactivation();
        });

        // Listen for re-activation success
        Receive<ReactivationSuccess>(HandleReactivationSuccess);

        // Listen for re-activation failure
        Receive<ReactivationFailed>(_ =>
        {
            // No retry is scheduled here; the records stay and the next online event loads them
            // again.
            _logger.Warning("Font re-activation failed. Fonts remain in OfflineFontRecords table and will be retried on next online event");
        });

        // Handle failures
        Receive<Status.Failure>(HandleFailure);

        // Schedule initial check on actor startup
        ScheduleInitialCheck();

        // Schedule recurring daily checks
        StartRecurringDailyCheck();
    }

    protected override void PostStop()
    {
        // Timers are cancelled so they stop sending to a stopped actor, then the network status
        // subscription is dropped.
        _scheduledThresholdCheck?.Cancel();
        _recurringDailyCheck?.Cancel();
        _offlineStateActor.Tell(new UnsubscribeFromNetworkStatusChangedEvent(Self));
        base.PostStop();
    }

    private void ScheduleInitialCheck()
    {
        _logger.Info("Performing initial offline threshold check on actor startup");
        // Sent as a message so the startup check takes the same path as every timed check,
        // including the in-progress guard.
        Self.Tell(new CheckOfflineThreshold());
    }

    private void StartRecurringDailyCheck()
    {
        // Schedule a check every 24 hours to catch cases where the system restarts
        // while offline and the scheduled check would be lost
        var dailyCheckInterval = TimeSpan.FromHours(24);

        // The first tick comes 24 hours after start, not immediately, because ScheduleInitialCheck
        // already covers startup.
        _recurringDailyCheck = Context.System.Scheduler.ScheduleTellRepeatedlyCancelable(
            dailyCheckInterval,
            dailyCheckInterval,
            Self,
            new CheckOfflineThreshold(),
            Self);

        _logger.Info("Scheduled recurring daily offline threshold checks every 24 hours to handle system restarts");
    }

    private void HandleNetworkStatusChanged(NetworkStatusChangedEvent msg)
    {
        // Going offline again drops any deferred reactivation, since the fonts are still needed
        // offline and the threshold timer restarts.
        if (!msg.IsOnline)
        {
            // Went offline - schedule threshold check
            _reactivationPending = false;
            ScheduleThresholdCheck();
            return;
        }

        // Came back online - proceed with re-activation of previously deactivated fonts
        _scheduledThresholdCheck?.Cancel();
        _scheduledThresholdCheck = null;
        // Re-activation runs on every online event, after any deactivation in progress has
        // finished. When the record table is empty, it simply ends with nothing to do.
        if (_deactivationInProgress)
        {
            // Reactivation waits until deactivation ends; the DeactivationSuccess and
            // DeactivationFailed handlers and the early exits in HandleActivatedFontsLoaded resume
            // it through ResumePendingReactivation.
            _reactivationPending = true;
            return;
        }
        // Runs on every online event that arrives while no deactivation is running, even when no
        // fonts were deactivated; an empty table ends in HandleOfflineFontsLoaded.
        HandleReactivateFonts();
    }



    private void ScheduleThresholdCheck()
    {
        _scheduledThresholdCheck?.Cancel();

        // For example, MaxOfflineDaysBeforeDeactivation of 7 gives a timer of 7 days counted from
        // when this offline event is handled.
        var threshold = TimeSpan.FromDays(_config.MaxOfflineDaysBeforeDeactivation);

        // Any earlier timer is cancelled above, so at most one one-shot check is pending and a
        // repeated offline event restarts the wait.
        _scheduledThresholdCheck = Context.System.Scheduler.ScheduleTellOnceCancelable(
            threshold,
            Self,
            new CheckOfflineThreshold(),
            Self);

        _logger.Info("Offline deactivation check scheduled to run in {Duration} ({Days} days)",
            threshold,
            _config.MaxOfflineDaysBeforeDeactivation);
    }

    private void HandleCheckOfflineThreshold()
    {
        if (_deactivationInProgress)
        {
            _logger.Info("Font deactivation already in progress, skipping threshold check");
            return;
        }

        // The status reply is piped back to Self as GetNetworkStatusResponse; if the 5-second Ask
        // times out, PipeTo sends Status.Failure instead, and with no deactivation running
        // HandleFailure ends the check.
        _logger.Info("Checking if offline duration exceeds configured threshold of {ThresholdDays} days",
            _config.MaxOfflineDaysBeforeDeactivation);

        // Get current network status to check offline duration
        _offlineStateActor.Ask<GetNetworkStatusResponse>(
            new GetNetworkStatus(),
            TimeSpan.FromSeconds(5))
            .PipeTo(Self);
    }

    private void HandleNetworkStatusResponse(GetNetworkStatusResponse response)
    {
        if (response.IsOnline)
        {
            _logger.Info("System is currently online, canceling offline font deactivation check");
            Self.Tell(new ThresholdCheckCompleted());
            return;
        }

        // Calculate total offline duration using PreviousStateDuration
        var offlineDuration = response.PreviousStateDuration;
        var thresholdDuration = TimeSpan.FromDays(_config.MaxOfflineDaysBeforeDeactivation);

        // Inclusive comparison: with a 7-day threshold, exactly 7 days offline triggers
        // deactivation, while 6 days 23 hours only completes the check.
        if (offlineDuration >= thresholdDuration)
        {
            _logger.Warning(
                "System has been offline for {Duration} total. This exceeds the configured threshold of {Threshold} ({ThresholdDays} days). Proceeding with remote font deactivation.",
                offlineDuration,
                thresholdDuration,
                _config.MaxOfflineDaysBeforeDeactivation);

            // Goes through the TriggerDeactivation message, the same entry as a manual trigger, so
            // HandleDeactivateFonts applies its own duplicate guard.
            Self.Tell(new TriggerDeactivation());
        }
        else
        {
            _logger.Info(
                "System has been offline for {Duration}, which is below the threshold of {Threshold} ({ThresholdDays} days). No action needed.",
                offlineDuration,
                thresholdDuration,
                _config.MaxOfflineDaysBeforeDeactivation);
            Self.Tell(new ThresholdCheckCompleted());
        }
    }

    private void HandleDeactivateFonts()
    {
        if (_deactivationInProgress)
        {
            _logger.Info("Font deactivation already in progress, skipping duplicate request");
            return;
        }

        // Set before the asynchronous DB query so a trigger arriving before the reply is dropped
        // as a duplicate.
        _deactivationInProgress = true;
        _logger.Info("Starting remote font deactivation due to extended offline period");

        // A 30-second timeout arrives as Status.Failure while the flag is set, so HandleFailure
        // turns it into DeactivationFailed.
        _crudDbActor.Ask<GetFontActivationRecordsBySourceAndStateResponse>(
            new GetFontActivationRecordsBySourceAndState(FontSource.Remote, FontActivationState.Activated),
            TimeSpan.FromSeconds(30))
            .PipeTo(Self);
    }

    private void HandleActivatedFontsLoaded(GetFontActivationRecordsBySourceAndStateResponse response)
    {
        // A DB error ends the run without side effects: the flag is cleared and any deferred
        // reactivation proceeds.
        if (response.Exception is not null)
        {
            _logger.Warning(response.Exception, "Failed to load activated remote fonts from database");
            _deactivationInProgress = false;
            ResumePendingReactivation();
            return;
        }

        var fontList = response.Records.ToList();

        // Nothing to deactivate, so no broadcast and no records are written.
        if (fontList.Count == 0)
        {
            _logger.Info("No activated remote fonts found. Deactivation process complete (nothing to deactivate)");
            _deactivationInProgress = false;
            ResumePendingReactivation();
            return;
        }

        _logger.Info(
            "Found {Count} activated remote fonts that will be deactivated and tracked for re-activation",
            fontList.Count);

        // Broadcast to all clients that font deactivation is starting
        BroadcastDeactivationStart(fontList.Count);

        // Save font information to OfflineFontRecords table BEFORE deactivating
        // This allows us to re-activate these same fonts when we come back online
        var offlineFontRecords = fontList.Select(r => new OfflineFontRecord
        {
            Md5 = r.FontMd5,
            Scope = r.ActivationType,
            CreatedAt = DateTimeOffset.UtcNow
        }).ToList();

        // Fire-and-forget insert: no reply is awaited, so deactivation proceeds even if the insert
        // fails, and the reactivation path later reads whatever the table holds.
        _crudDbActor.Tell(new BulkInsertOfflineFontRecords(offlineFontRecords));

        _logger.Info(
            "Saved {Count} font records to OfflineFontRecords table for tracking and future re-activation",
            offlineFontRecords.Count);

        // Create deactivation requests
        var deactivateMessage = new DeactivateFonts(
            fontList.Select(r => new DeactivateFont
            {
                FontMd5 = r.FontMd5,
                Source = RequestSource.OfflineMode,
                ActivationContextUpdateMode = ActivationContextUpdateMode.UpdateInPlace,
                ActivationContext = ActivationContextHelper.CreateWithReason("ExtendedOfflinePeriod")
            }));

        // Forward the deactivation request to FontSyncSupervisor
        _logger.Info("Sending deactivation request to FontSyncSupervisor for {Count} fonts", fontList.Count);

        // Stored for the success log in DeactivationResponse.Handle, which runs after this method
        // returns.
        _fontListCount = fontList.Count;

        // A successful reply is wrapped in DeactivationResponse so it is told apart by type from a
        // reactivation reply; a 5-minute timeout or fault arrives as Status.Failure and becomes
        // DeactivationFailed.
        _fontSyncSupervisor
            .Ask<FontActivationDeactivationResponse>(deactivateMessage, TimeSpan.FromMinutes(5))
            .PipeTo(Self, success: response => new DeactivationResponse(response));
    }

    private void ResumePendingReactivation()
    {
        // Called on every exit of a deactivation run; it does nothing unless an online event was
        // deferred.
        if (!_reactivationPending)
        {
            return;
        }

        // Cleared before starting so one deferred online event produces one reactivation.
        _reactivationPending = false;
        HandleReactivateFonts();
    }

    private void HandleReactivateFonts()
    {
        _logger.Info("Starting font re-activation process after system came back online");

        // A DB timeout here arrives as Status.Failure; with no deactivation running, HandleFailure
        // logs and sends ThresholdCheckCompleted, and the records stay for the next online event.
        _crudDbActor.Ask<FindAllEntitiesResponse<OfflineFontRecord>>(
            new FindAllEntities<OfflineFontRecord>(DbId.UnifiedDb, null),
            TimeSpan.FromSeconds(30))
            .PipeTo(Self);
    }

    private void HandleOfflineFontsLoaded(FindAllEntitiesResponse<OfflineFontRecord> response)
    {
        // On a load error nothing is deleted, so the same records are tried on the next online
        // event.
        if (response.Exception is not null)
        {
            _logger.Warning(response.Exception, "Failed to load offline font records from database. Fonts remain in OfflineFontRecords table for retry");
            return;
        }

        var fontRecords = response.Entities.ToList();

        // An empty table ends reactivation quietly without contacting the font sync supervisor.
        if (fontRecords.Count == 0)
        {
            _logger.Info("No fonts in OfflineFontRecords table. Re-activation process complete (nothing to re-activate)");
            return;
        }

        _logger.Info(
            "Found {Count} fonts that were deactivated during offline period. Proceeding with re-activation",
            fontRecords.Count);

        // Create re-activation requests using OfflineMode source
        var reactivateMessage = new ActivateFonts(
            fontRecords.Select(r => new ActivateFont
            {
                FontMd5 = r.Md5,
                ActivationType = r.Scope,
                Source = RequestSource.OfflineMode,
                ActivationContextUpdateMode = ActivationContextUpdateMode.UpdateInPlace,
                ActivationContext = ActivationContextHelper.CreateWithReason("ExtendedOfflinePeriod")
            }));

        _logger.Info("Sending re-activation request to FontSyncSupervisor for {Count} fonts", fontRecords.Count);

        // Overwrites the count left by deactivation; it feeds the log in
        // HandleReactivationSuccess.
        _fontListCount = fontRecords.Count;

        // Wrapped in ReactivationResponse so its result is routed to the reactivation handlers
        // rather than the deactivation ones.
        _fontSyncSupervisor
            .Ask<FontActivationDeactivationResponse>(reactivateMessage, TimeSpan.FromMinutes(5))
            .PipeTo(Self, success: response => new ReactivationResponse(response));
    }

    private void HandleFontOperationResponse(FontActivationDeactivationResponse response)
    {
        // Both supervisor asks wrap their success replies, so a bare response here is logged and
        // dropped.
        _logger.Warning("Received unwrapped FontActivationDeactivationResponse, ignoring");
    }

    private void HandleReactivationSuccess(ReactivationSuccess e)
    {

        // Only a successful reactivation clears the table; the delete is a Tell with no reply
        // awaited.
        _logger.Info(
            "Successfully re-activated {Count} fonts after system came back online. Clearing OfflineFontRecords table",
            _fontListCount);

        // Clear the OfflineFontRecords table after successful re-activation
        _crudDbActor.Tell(new DeleteAllEntities<OfflineFontRecord>(DbId.UnifiedDb, null));

        _logger.Info("OfflineFontRecords table cleared. All previously deactivated fonts have been restored");
    }

    private void HandleFailure(Status.Failure failure)
    {
        // The in-progress flag is the only thing that tells a failed deactivation step apart from
        // a failed status or record lookup.
        if (_deactivationInProgress)
        {
            _logger.Warning(failure.Cause, "Failed to complete font operation request");
            // Routed through DeactivationFailed so the flag is cleared and a deferred reactivation
            // resumes.
            Self.Tell(new DeactivationFailed());
        }
        else
        {
            _logger.Warning(failure.Cause, "Failed to get offline state while checking threshold");
            // Ends the check as a no-op; the next timer tick or online event tries again.
            Self.Tell(new ThresholdCheckCompleted());
        }
    }

    private void BroadcastDeactivationStart(int fontCount)
    {
        // JSON body carrying the event type, font count, UTC start time and reason.
        var message = JsonSerializer.Serialize(new
        {
            Type = "OFFLINE_FONT_DEACTIVATION_STARTING",
            FontCount = fontCount,
            StartedAt = DateTimeOffset.UtcNow,
            Reason = "ExtendedOfflinePeriod"
        });

        // Arguments are the broadcast target, the event type, the JSON body and a fresh GUID
        // string for this broadcast.
        _zeroMqClient.SendEvent(
            TargetAll,
            "OFFLINE_FONT_DEACTIVATION_STARTING",
            message,
            Guid.NewGuid().ToString()
        );

        _logger.Info(
            "Broadcasted deactivation start notification for {Count} fonts to all clients",
            fontCount);
    }

    // Threshold & lifecycle events
    private sealed record CheckOfflineThreshold;
    /// <summary>
    /// Private message types that this actor sends only to itself through Tell or the scheduler.
    /// </summary>
    private sealed record TriggerDeactivation;
    private sealed record ThresholdCheckCompleted;
    private sealed record DeactivationSuccess;
    private sealed record DeactivationFailed;
    private sealed record ReactivationSuccess;
    private sealed record ReactivationFailed;
    /// <summary>
    /// Carries a supervisor reply for a deactivation; as a nested type it can read the actor's
    /// private fields, and Handle runs inside the actor's Receive.
    /// </summary>
    private sealed record DeactivationResponse(FontActivationDeactivationResponse Response)
    {
        public void Handle(OfflineFontDeactivationActor actor)
        {
            // Success and failure are turned into separate messages so the flag reset and resume
            // logic stays in one place in the constructor handlers.
            if (Response.Success)
            {
                actor._logger.Info("Successfully deactivated {Count} remote fonts due to extended offline period",
                    actor._fontListCount);
                actor.Self.Tell(new DeactivationSuccess());
            }
            else
            {
                actor._logger.Warning(Response.Exception, "Font deactivation request completed with errors");
                actor.Self.Tell(new DeactivationFailed());
            }
        }
    }
    /// <summary>
    /// Same pattern for reactivation; success leads to clearing the table and failure leaves the
    /// records for retry.
    /// </summary>
    private sealed record ReactivationResponse(FontActivationDeactivationResponse Response)
     {
         public void Handle(OfflineFontDeactivationActor actor)
         {
             if (Response.Success)
             {
                 actor.Self.Tell(new ReactivationSuccess());
             }
             else
             {
                 actor._logger.Warning(Response.Exception, "Font re-activation request completed with errors. Fonts remain in OfflineFontRecords table for retry");
                 actor.Self.Tell(new ReactivationFailed());
             }
         }
     }
}
