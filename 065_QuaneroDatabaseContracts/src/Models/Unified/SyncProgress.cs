namespace Quanero.Database.Contracts.Models.Unified;

using System;

public class SyncProgress
{
    /// <summary>
    /// The counts are stored as given. No relation between TotalFonts, RemainingFonts and
    /// FailedFonts, or between StartedAt and CompletedAt, is checked here.
    /// </summary>
    public SyncProgress(string userId, string workspaceName, int totalFonts, int remainingFonts, int failedFonts, DateTimeOffset startedAt, DateTimeOffset? completedAt)
    {
        UserId = userId;
        WorkspaceName = workspaceName;
        TotalFonts = totalFonts;
        RemainingFonts = remainingFonts;
        FailedFonts = failedFonts;
        StartedAt = startedAt;
        CompletedAt = completedAt;
    }

    public string UserId { get; }

    public string WorkspaceName { get; }

    public int TotalFonts { get; }

    // Failed fonts are subtracted by the bar formula, so RemainingFonts excludes them
    public int RemainingFonts { get; }

    public int FailedFonts { get; }

    public DateTimeOffset StartedAt { get; }

    // Non-null only on the terminal completion record; read after
    // GetProgress() returns null to derive the "sync complete" banner state.
    public DateTimeOffset? CompletedAt { get; }
}
