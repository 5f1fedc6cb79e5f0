namespace Quanero.Database.Contracts.Results;

/// <summary>
/// Counts of one cleanup run's activation requests: all still stored, still open (remaining),
/// failed as a concurrent action (skipped duplicate), failed with another error (not requested),
/// failed for download or internal reasons, and the ones gone since the run started (done).
/// </summary>
public record CleanupRequestStatusCounts(
    int TotalCount,
    int RemainingCount,
    int SkippedDuplicateCount,
    int NotRequestedSkipCount,
    int FailedCount,
    int CompletedSuccessCount);
