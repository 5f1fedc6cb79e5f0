namespace Quanero.FontCacheCleanup.Contracts.Models;

/// <summary>
/// Response model returned by the Worker after attempting to restart FontCache.
/// </summary>
public record FontCacheRestartResponse
{
    /// <summary>
    /// True if the FontCache service was successfully restarted.
    /// </summary>
    public required bool Success { get; init; }

    /// <summary>
    /// Error message if restart failed, otherwise null.
    /// </summary>
    public string? Error { get; init; }
}
