namespace Quanero.Sync.Contracts.ActorMessages;

/// <summary>
/// Message to request a retry of failed fonts
/// </summary>
public sealed class RetryFailedFonts
{
    /// <summary>
    /// Singleton instance
    /// </summary>
    public static readonly RetryFailedFonts Instance = new();
}

/// <summary>
/// Response message for RetryFailedFonts request
/// </summary>
public sealed class RetryFailedFontsResponse(bool success, Exception exception = null)
{
    /// <summary>
    /// If the process was signed to start
    /// </summary>
    public bool Success { get; } = success;

    /// <summary>
    /// Error if any
    /// </summary>
    public Exception Exception { get; } = exception;
}
