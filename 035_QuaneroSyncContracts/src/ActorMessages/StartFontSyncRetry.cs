namespace Quanero.Sync.Contracts.ActorMessages;

/// <summary>
/// Message to start FontSyncRetryActor stream processing for a user
/// </summary>
public sealed class StartFontSyncRetry
{
    /// <summary>
    /// User ID to start stream processing for
    /// </summary>
    public string UserId { get; }

    /// <summary>
    /// Creates a new StartFontSyncRetry message
    /// </summary>
    /// <param name="userId">User ID for stream processing</param>
    public StartFontSyncRetry(string userId)
    {
        // Stored as given with no null or empty check, so validating the user ID falls to the
        // sender or receiver.
        UserId = userId;
    }
}

/// <summary>
/// Response message for StartFontSyncRetry operation
/// </summary>
public sealed class StartFontSyncRetryResponse
{
    // Empty response since void messages are deprecated in Akka.NET
}
