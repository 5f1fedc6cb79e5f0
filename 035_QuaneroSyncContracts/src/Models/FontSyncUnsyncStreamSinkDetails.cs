/*
 * Mutable counters for a sync/unsync stream run; Empty returns a new all-zero instance on each
 * access.
 */
namespace Quanero.Sync.Contracts.Models;

public class FontSyncUnsyncStreamSinkDetails
{
    public int ProcessedCount { get; set; }

    public int SyncedCount { get; set; }

    public int UnsyncedCount { get; set; }

    public int FailedCount { get; set; }

    public static FontSyncUnsyncStreamSinkDetails Empty => new()
    {
    };
}
