/*
 * Immutable status snapshots, generic over the status type; the LastScanResult argument is
 * optional and defaults to null.
 */
namespace Quanero.Sync.Contracts.Models;

public sealed record LastScanResult(DateTimeOffset LastScanTime, bool Success, string? ErrorMessage);

public sealed record SyncStreamStatusInfo<TStatus>(TStatus Status, DateTimeOffset LastUpdated, LastScanResult? LastScanResult = null);
