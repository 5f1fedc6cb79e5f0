namespace Quanero.Sync.Contracts.ActorMessages;

/// <summary>
/// Message to stop FontSyncRetryActor stream processing
/// </summary>
public sealed class StopFontSyncRetry
{
    /// <summary>
    /// Creates a new StopFontSyncRetry message
    /// </summary>
    public StopFontSyncRetry() { }

    /// <summary>
    /// Singleton instance
    /// </summary>
    public static readonly StopFontSyncRetry Instance = new();
}

/// <summary>
/// Response message for StopFontSyncRetry operation
/// </summary>
public sealed class StopFontSyncRetryResponse
{
    // Empty response since void messages are deprecated in Akka.NET
}
