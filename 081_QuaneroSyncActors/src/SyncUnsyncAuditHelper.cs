/*
 * An Akka actor that turns sync/unsync batches into audit events and, while started, also sends
 * system snapshot audit events. Each batch is expanded by every registered helper, and the results
 * go to the audit event worker in one message. A start message subscribes to two stream-status
 * feeds through the pub/sub actor, arms a periodic timer and switches to the active behaviour. A
 * stop message undoes all three and returns to idle. While active, timer ticks and stream-down
 * notices all become one self-sent request that asks the snapshot actor for a snapshot before
 * anything is audited.
 */
using Akka.Actor;
using Akka.Event;
using Microsoft.Extensions.Options;
using Quanero.Audit.Contracts.ActorMessages;
using Quanero.Audit.Contracts.Models;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Sync.Contracts.ActorMessages;
using Quanero.Sync.Contracts.Config;
using Quanero.Sync.Contracts.Enums;
using Quanero.Sync.Contracts.Interfaces;
using static Quanero.Audit.Contracts.ActorMessages.AuditActorMessages;

namespace Quanero.Sync.Actors;

public class SyncUnsyncAuditHelper : ReceiveActor, IWithTimers
{
    private const string SystemSnapshotAuditTimerKey = "system-snapshot-audit";

    private readonly Akka.Event.ILoggingAdapter _logger = Context.GetLogger();
    private readonly IActorRef _auditEventWorker;
    private readonly IActorRef _snapshotActor;
    private readonly IActorRef _pubSubActor;
    private readonly SyncConfig _config;
    private readonly IEnumerable<IFontSyncUnsyncAuditEventHelper> _fontSyncUnsyncAuditEventHelpers;

    /// <summary>
    /// The actor system assigns this for IWithTimers actors; the null-conditional calls below skip
    /// timer work if it is unset.
    /// </summary>
    public ITimerScheduler Timers { get; set; } = null!;

    public SyncUnsyncAuditHelper(
        IActorDependencyResolver actorDependencyResolver,
        IEnumerable<IFontSyncUnsyncAuditEventHelper> fontSyncUnsyncAuditEventHelpers,
        IOptions<SyncConfig> configOptions,
        IActorRef snapshotActor,
        IActorRef pubSubActor)
    {
        _auditEventWorker = actorDependencyResolver.GetRequiredServiceActor(ActorRegistry.AuditEventWorker);
        _fontSyncUnsyncAuditEventHelpers = fontSyncUnsyncAuditEventHelpers;
        _snapshotActor = snapshotActor;
        _pubSubActor = pubSubActor;
        _config = configOptions.Value;

        // The actor starts idle, and only a start message moves it to the active behaviour.
        IdleBehavior();
    }

    private void IdleBehavior()
    {
        Receive<TrackSyncUnsyncAuditMessage>(HandleTrackSyncUnsyncAudit);
        Receive<StartSystemSnapshotAudit>(HandleStartSystemSnapshotAudit);
        // A stop while idle is swallowed, and a start while active is swallowed too, so repeats
        // neither duplicate subscriptions nor reset the timer.
        Receive<StopSystemSnapshotAudit>(_ => { });
    }

    private void ActiveBehavior()
    {
        Receive<TrackSyncUnsyncAuditMessage>(HandleTrackSyncUnsyncAudit);
        Receive<StartSystemSnapshotAudit>(_ => { });
        Receive<StopSystemSnapshotAudit>(HandleStopSystemSnapshotAudit);
        Receive<ServerSyncStreamStatusChanged>(HandleServerSyncStreamStatusChanged);
        Receive<FontsRegistrationStreamStatusChanged>(HandleRegistrationStreamStatusChanged);
        // Periodic ticks reuse the same request path as the stream-down triggers, labelled
        // "periodic".
        Receive<SystemSnapshotAuditTick>(_ => Self.Tell(new SendSystemSnapshotAuditEvent("periodic")));
        // Because this is ReceiveAsync, the actor handles no other message until the snapshot Ask
        // completes.
        ReceiveAsync<SendSystemSnapshotAuditEvent>(HandleSendSystemSnapshotAuditEventAsync);
    }

    private void HandleTrackSyncUnsyncAudit(TrackSyncUnsyncAuditMessage message)
    {
        try
        {
            // The query is deferred: Any() runs the helpers until the first event appears, and the
            // sequence handed to the worker is the same lazy query.
            var auditEvents = _fontSyncUnsyncAuditEventHelpers
                .SelectMany(helper => helper.BuildEvents(message.Batch));

            if (!auditEvents.Any())
            {
                return;
            }

            _auditEventWorker.Tell(new SendAuditEvent(auditEvents));
        }
        catch (Exception ex)
        {
            // Any failure drops the audit for the whole batch; the exception is not rethrown, so
            // the actor keeps running.
            _logger.Warning(ex, "Skipping sync/unsync audit due to processing failure.");
        }
    }

    private void HandleStartSystemSnapshotAudit(StartSystemSnapshotAudit _)
    {
        _pubSubActor.Tell(new SubscribeToServerSyncStreamStatusChanged(Self));
        _pubSubActor.Tell(new SubscribeToFontRegistrationStreamStatusChangeEvent(Self));
        StartPeriodicSnapshotTimer();
        Become(ActiveBehavior);
    }

    private void HandleStopSystemSnapshotAudit(StopSystemSnapshotAudit _)
    {
        // Cancelling by the shared key stops further ticks before the actor returns to idle.
        Timers?.Cancel(SystemSnapshotAuditTimerKey);
        _pubSubActor.Tell(new UnsubscribeFromServerSyncStreamStatusChanged(Self));
        _pubSubActor.Tell(new UnsubscribeFromFontRegistrationStreamStatusChangeEvent(Self));
        Become(IdleBehavior);
    }

    private void HandleServerSyncStreamStatusChanged(ServerSyncStreamStatusChanged message)
    {
        // Only the Idle status triggers a snapshot; every other status is ignored.
        if (message.Status == ServerSyncStreamStatus.Idle)
        {
            Self.Tell(new SendSystemSnapshotAuditEvent("serverSyncStreamDown"));
        }
    }

    private void HandleRegistrationStreamStatusChanged(FontsRegistrationStreamStatusChanged message)
    {
        if (message.Status == FontRegistrationStreamStatus.Down)
        {
            Self.Tell(new SendSystemSnapshotAuditEvent("registrationStreamDown"));
        }
    }

    private void StartPeriodicSnapshotTimer()
    {
        // Clamped to at least one hour, so 0 or -3 becomes 1 and 6 stays 6. The first tick comes
        // after one full interval, not immediately.
        var intervalHours = Math.Max(1, _config.SystemSnapshotAuditIntervalHours);
        Timers?.StartPeriodicTimer(
            SystemSnapshotAuditTimerKey,
            SystemSnapshotAuditTick.Instance,
            TimeSpan.FromHours(intervalHours),
            TimeSpan.FromHours(intervalHours));
    }

    private async Task HandleSendSystemSnapshotAuditEventAsync(SendSystemSnapshotAuditEvent message)
    {
        var response = await _snapshotActor.Ask<GetSyncSnapshotResponse>(new GetSyncSnapshot());
        // The reply's exception is logged with the label of whichever trigger asked.
        if (response.Snapshot == null)
        {
            _logger.Warning(
                response.Exception,
                "Skipping system snapshot audit ({Requestor}): snapshot was null.",
                message.Requestor);
            return;
        }

        // Only a snapshot with no remaining fonts is audited; with 3 remaining, nothing is sent or
        // logged.
        if (response.Snapshot.RemainingFonts != 0)
        {
            return;
        }

        var auditEvent = SyncSnapshotAuditEventHelper.BuildEvent(response.Snapshot, message.Requestor);
        _auditEventWorker.Tell(new SendAuditEvent(new[] { auditEvent }));
    }

    private sealed record SystemSnapshotAuditTick
    {
        /// <summary>
        /// One shared instance serves as the timer message.
        /// </summary>
        public static readonly SystemSnapshotAuditTick Instance = new();
    }
}
