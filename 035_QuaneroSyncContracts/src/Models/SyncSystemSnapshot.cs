/*
 * Immutable record of one user's font counts, together with the status of the server sync stream
 * and the font registration stream, each held in a generic status info.
 */
namespace Quanero.Sync.Contracts.Models;

public sealed record SyncSystemSnapshot(
    string UserId,
    int TotalFonts,
    int RemainingFonts,
    int FailedFonts,
    int TemporaryActivatedRecordsCount,
    int CurrentlyActivatedFonts,
    int CurrentlyFailedDeactivatedFonts,
    SyncStreamStatusInfo<Enums.ServerSyncStreamStatus> ServerSyncStream,
    SyncStreamStatusInfo<Enums.FontRegistrationStreamStatus> RegistrationStream);
