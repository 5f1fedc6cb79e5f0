/*
 * Extension on an audit worker reference that turns one connectivity transition into a single
 * AuditEvent and sends it with Tell. The online flag picks both the operation and the event name.
 * An offline duration is recorded only when the transition is a restoration.
 */
using Akka.Actor;
using Quanero.Audit.Contracts.ActorMessages;
using Quanero.Audit.Contracts.Enums;
using Quanero.Audit.Contracts.Models;

namespace Quanero.OfflineMode.Helper;

/// <summary>
/// Builds audit events for application connectivity lifecycle.
/// </summary>
public static class OfflineConnectivityAuditEventHelper
{
    /// <summary>
    /// The same list instance is reused by every connectivity event.
    /// </summary>
    private static readonly List<string> _connectivityEventTypes = ["App", "connectivity"];

    public static void SendConnectivityAuditEvent(
        this IActorRef auditEventWorker,
        bool isOnline,
        DateTimeOffset timestamp,
        string monitorUrl,
        TimeSpan? offlineDuration = null)
    {
        AppAuditOperation operation = isOnline
            ? AppAuditOperation.NetworkRestored
            : AppAuditOperation.NetworkLost;

        Dictionary<string, object?> subjectMetadata = new()
        {
            ["epicEventName"] = isOnline ? "app.connectivity.restored" : "app.connectivity.lost",
            ["monitorUrl"] = monitorUrl
        };

        // A duration passed together with isOnline false is ignored, so lost events never carry
        // it.
        if (isOnline && offlineDuration is { } duration)
        {
            // Invariant culture keeps '.' as the decimal separator whatever the machine locale,
            // e.g. 90.5 seconds becomes "90.5".
            subjectMetadata["offlineDurationSeconds"] = duration.TotalSeconds.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        AuditEvent auditEvent = new()
        {
            Operation = operation.ToOperationName(),
            OperationState = OperationState.Success,
            EventTypes = _connectivityEventTypes,
            PlatformEnvironment = "app",
            OccurredAt = timestamp.UtcDateTime,
            SubjectMetadata = subjectMetadata
        };

        auditEventWorker.Tell(new AuditActorMessages.SendAuditEvent(auditEvent));
    }
}
