using System.Collections.Generic;

namespace Quanero.FontCacheCleanup.Contracts.Models;

/// <summary>
/// Response model returned by the Worker after performing cleanup.
/// Supports partial success and error details.
/// </summary>
public record FontCacheCleanupResponse
{
    /// <summary>
    /// Indicates whether **any** cleanup operation succeeded.
    /// </summary>
    public required bool Success { get; init; }

    /// <summary>
    /// Set to true when at least one deletion succeeded and others failed.
    /// Allows UI to show a warning instead of a hard failure.
    /// </summary>
    public required bool Partial { get; init; }

    /// <summary>
    /// True when the user font cache deletion (%USERPROFILE%\AppData\Local\FontCache) completed successfully.
    /// </summary>
    public required bool UserDeletionSuccess { get; init; }

    /// <summary>
    /// True when the system font cache deletion (C:\Windows\ServiceProfiles\LocalService\AppData\Local\FontCache) completed successfully.
    /// </summary>
    public required bool SystemDeletionSuccess { get; init; }

    /// <summary>
    /// List of errors encountered while removing user-level font cache files.
    /// </summary>
    public List<string>? UserErrors { get; init; }

    /// <summary>
    /// List of errors encountered while removing system-level font cache files.
    /// </summary>
    public List<string>? SystemErrors { get; init; }

    /// <summary>
    /// High-level error string for diagnostics and UI messaging.
    /// </summary>
    public string? Error { get; init; }

    /// <summary>
    /// True if a restart request was included in this cleanup result.
    /// </summary>
    public bool RestartIncluded { get; init; }
}
