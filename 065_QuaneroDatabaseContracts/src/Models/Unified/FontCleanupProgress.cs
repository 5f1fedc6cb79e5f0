using Quanero.Database.Contracts.Enums;

namespace Quanero.Database.Contracts.Models.Unified;

/// <summary>
/// Progress snapshot for one user's font cleanup in a named workspace.
/// </summary>
public class FontCleanUpProgress
{
    public FontCleanUpProgress(
        string userId,
        string workspaceName,
        FontCleanupStatus status,
        int totalFonts,
        int cleanedFonts,
        int skippedFonts,
        int failedFonts,
        int remainingFonts,
        FontCleanUpErrorCode errorCode,
        DateTimeOffset startedAt,
        DateTimeOffset? completedAt
    )
    {
        UserId = userId;
        WorkspaceName = workspaceName;
        Status = status;
        // The counts are stored as given, with no range or sum check.
        TotalFonts = totalFonts;
        CleanedFonts = cleanedFonts;
        SkippedFonts = skippedFonts;
        FailedFonts = failedFonts;
        // The constructor does not compute RemainingFonts. Callers must pass Total - Cleaned -
        // Skipped - Failed. For example, 100 total, 60 cleaned, 5 skipped and 3 failed gives 32.
        RemainingFonts = remainingFonts;
        ErrorCode = errorCode;
        // Timestamps here are DateTimeOffset and carry an offset, unlike the DateTime fields on
        // the other models.
        StartedAt = startedAt;
        // Null means the cleanup has not stopped or completed.
        CompletedAt = completedAt;
    }

    /// <summary>
    /// Unique user identifier as determined by encryption key.
    /// </summary>
    public string UserId { get; }

    /// <summary>
    /// Current font management location.
    /// </summary>
    public string WorkspaceName { get; }

    public FontCleanupStatus Status { get; }

    /// <summary>
    /// Total number of fonts in the workspace scan.
    /// </summary>
    public int TotalFonts { get; }

    /// <summary>
    /// Font instances successfully cleaned.
    /// </summary>
    public int CleanedFonts { get; }

    /// <summary>
    /// Font instances skipped during cleanup (e.g. cached or missing).
    /// </summary>
    public int SkippedFonts { get; }

    /// <summary>
    /// Font instances that failed to clean.
    /// </summary>
    public int FailedFonts { get; }

    /// <summary>
    /// Font instances remaining to clean (Total - Cleaned - Skipped - Failed).
    /// </summary>
    public int RemainingFonts { get; }

    public FontCleanUpErrorCode ErrorCode { get; }

    /// <summary>
    /// Date and time the cleanup process started.
    /// </summary>
    public DateTimeOffset StartedAt { get; }

    /// <summary>
    /// Date and time of cleanup process stop or last successful cleanup.
    /// </summary>
    public DateTimeOffset? CompletedAt { get; }
}
