/*
 * Turns a SyncSystemSnapshot into an AuditEvent that records a syncSnapshot operation. BuildEvent
 * copies the snapshot's counters and the caller's trigger into a data dictionary. It nests that
 * dictionary under metadata that also holds action and version keys, and sets the metadata as the
 * event's subject metadata. Each stream status is flattened by FormatStreamStatus, which calls
 * FormatLastScanResult, so the payload becomes a tree of nested dictionaries.
 */
using Quanero.Audit.Contracts.Enums;
using Quanero.Audit.Contracts.Models;
using Quanero.Sync.Contracts.Models;

namespace Quanero.Sync;

/// <summary>
/// Helper for building audit events from sync system snapshots.
/// </summary>
public static class SyncSnapshotAuditEventHelper
{
    /// <summary>
    /// This array is shared across calls. BuildEvent copies it with ToList, so changing one event's
    /// list affects neither this array nor other events.
    /// </summary>
    private static readonly IReadOnlyList<string> _eventTypes = new[]
    {
        "App",
        "FontSync",
    };

    private const string SystemSnapshotSubjectType = "syncSystem";

    public static AuditEvent BuildEvent(
        SyncSystemSnapshot snapshot,
        string trigger)
    {
        // The camelCase keys form the payload. The trigger is stored exactly as the caller passed
        // it.
        var data = new Dictionary<string, object?>
        {
            ["totalFonts"] = snapshot.TotalFonts,
            ["remainingFonts"] = snapshot.RemainingFonts,
            ["failedFonts"] = snapshot.FailedFonts,
            ["temporaryActivatedRecordsCount"] = snapshot.TemporaryActivatedRecordsCount,
            ["currentlyActivatedFonts"] = snapshot.CurrentlyActivatedFonts,
            ["currentlyFailedDeactivatedFonts"] = snapshot.CurrentlyFailedDeactivatedFonts,
            ["serverSyncStream"] = FormatStreamStatus(snapshot.ServerSyncStream),
            ["registrationStream"] = FormatStreamStatus(snapshot.RegistrationStream),
            ["trigger"] = trigger,
        };

        var metadata = new Dictionary<string, object?>
        {
            ["action"] = "sync",
            ["actionType"] = "syncSnapshot",
            ["actionVersion"] = 1,
            ["data"] = data,
        };

        return new AuditEvent
        {
            Operation = "syncSnapshot",
            OperationState = OperationState.Success,
            EventTypes = _eventTypes.ToList(),
            SubjectType = SystemSnapshotSubjectType,
            SubjectIds = new List<string>(),
            SubjectMetadata = metadata
        };
    }

    private static Dictionary<string, object?> FormatStreamStatus<TStatus>(
        SyncStreamStatusInfo<TStatus> info)
    {
        return new Dictionary<string, object?>
        {
            ["status"] = info.Status?.ToString() ?? "unknown",
            ["lastUpdated"] = info.LastUpdated,
            ["lastScanResult"] = FormatLastScanResult(info.LastScanResult)
        };
    }

    private static Dictionary<string, object?> FormatLastScanResult(LastScanResult? lastScan)
    {
        // A missing scan result yields an empty dictionary instead of null, so lastScanResult is
        // always a dictionary.
        if (lastScan is null) return new Dictionary<string, object?>();

        return new Dictionary<string, object?>
        {
            ["lastScanTime"] = lastScan.LastScanTime,
            ["success"] = lastScan.Success,
            ["errorMessage"] = lastScan.ErrorMessage ?? string.Empty
        };
    }
}
