/*
 * Holds the current sync session state in memory: the user id, two font counters, and the latest
 * status of the server sync stream and the font registration stream. A stream's status changes
 * only through its update method, which replaces the whole status record and then raises that
 * stream's change event. An update without a scan result keeps the previous one. ResetContext
 * returns every value to its initial state and raises no event.
 */
using Quanero.Sync.Contracts.Enums;
using Quanero.Sync.Contracts.Interfaces;
using Quanero.Sync.Contracts.Models;

namespace Quanero.Sync;

public class SyncContext : ISyncContext
{
    public string UserId { get; set; } = "Unknown";
    public int UserTempActivatedFontsCount { get; set; }
    public int RemoteSyncedFontsCount { get; set; }
    public event EventHandler<ServerSyncStreamStatusChangedEventArgs>? ServerSyncStreamStatusChanged;
    public event EventHandler<FontRegistrationStreamStatusChangedEventArgs>? RegistrationStreamStatusChanged;

    /// <summary>
    /// Starts at Idle with time MinValue and is replaced, never changed in place, by
    /// UpdateServerSyncStreamStatus.
    /// </summary>
    public SyncStreamStatusInfo<ServerSyncStreamStatus> ServerSyncStream { get; private set; } = new(
        ServerSyncStreamStatus.Idle,
        DateTimeOffset.MinValue);

    public SyncStreamStatusInfo<FontRegistrationStreamStatus> RegistrationStream { get; private set; } = new(
        FontRegistrationStreamStatus.NotStarted,
        DateTimeOffset.MinValue);

    public void UpdateServerSyncStreamStatus(
        ServerSyncStreamStatus status,
        DateTimeOffset lastUpdated,
        LastScanResult? lastScanResult = null)
    {
        // A null argument keeps the earlier scan result, so a status-only update does not erase
        // the last scan outcome.
        var updatedScanResult = lastScanResult ?? ServerSyncStream.LastScanResult;
        ServerSyncStream = new SyncStreamStatusInfo<ServerSyncStreamStatus>(
            status,
            lastUpdated,
            updatedScanResult);

        // The event is raised after the property is replaced, so handlers that read
        // ServerSyncStream see the new record. The event args carry only the status and the time,
        // not the scan result.
        ServerSyncStreamStatusChanged?.Invoke(
            this,
            new ServerSyncStreamStatusChangedEventArgs(status, lastUpdated));
    }

    public void UpdateRegistrationStreamStatus(
        FontRegistrationStreamStatus status,
        DateTimeOffset lastUpdated,
        LastScanResult? lastScanResult = null)
    {
        // The same rule applies here: null keeps the registration stream's previous scan result.
        var updatedScanResult = lastScanResult ?? RegistrationStream.LastScanResult;
        RegistrationStream = new SyncStreamStatusInfo<FontRegistrationStreamStatus>(
            status,
            lastUpdated,
            updatedScanResult);

        RegistrationStreamStatusChanged?.Invoke(
            this,
            new FontRegistrationStreamStatusChangedEventArgs(status, lastUpdated));
    }

    public void ResetContext()
    {
        UserId = "Unknown";
        UserTempActivatedFontsCount = 0;
        RemoteSyncedFontsCount = 0;
        // default(DateTimeOffset) equals MinValue, which matches the initial values. No scan
        // result is passed here, unlike in the update methods.
        ServerSyncStream = new SyncStreamStatusInfo<ServerSyncStreamStatus>(ServerSyncStreamStatus.Idle, default);
        RegistrationStream =
            new SyncStreamStatusInfo<FontRegistrationStreamStatus>(FontRegistrationStreamStatus.NotStarted, default);
    }
}
