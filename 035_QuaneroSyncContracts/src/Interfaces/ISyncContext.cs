/*
 * Holds mutable sync state for a user: two font counters, plus status info for the server sync
 * stream and for the font registration stream. Each stream has its own change event and its own
 * update method. Each update method takes a status, a timestamp and an optional last scan result.
 */
using Quanero.Sync.Contracts.Enums;
using Quanero.Sync.Contracts.Models;

namespace Quanero.Sync.Contracts.Interfaces;

public interface ISyncContext
{
    string UserId { get; set; }

    int UserTempActivatedFontsCount { get; set; }

    int RemoteSyncedFontsCount { get; set; }

    SyncStreamStatusInfo<ServerSyncStreamStatus> ServerSyncStream { get; }

    SyncStreamStatusInfo<FontRegistrationStreamStatus> RegistrationStream { get; }

    event EventHandler<ServerSyncStreamStatusChangedEventArgs>?
        ServerSyncStreamStatusChanged;

    event EventHandler<FontRegistrationStreamStatusChangedEventArgs>?
        RegistrationStreamStatusChanged;

    void UpdateServerSyncStreamStatus(
        ServerSyncStreamStatus status,
        DateTimeOffset lastUpdated,
        LastScanResult? lastScanResult = null);

    void UpdateRegistrationStreamStatus(
        FontRegistrationStreamStatus status,
        DateTimeOffset lastUpdated,
        LastScanResult? lastScanResult = null);

    void ResetContext();
}
