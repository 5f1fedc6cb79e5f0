using System.Threading;
using Quanero.Sync.Contracts.Models;


namespace Quanero.Sync.Contracts.ActorMessages;

/// <summary>
/// Message to request the SyncUnsyncManagerActor to start its Akka.NET Streams processing loop for a specific user
/// </summary>
public class StartSyncUnsyncStreamProcessing
{
    /// <summary>
    /// User ID for the stream processing context
    /// </summary>
    public required string UserId { get; init; }
    
    /// <summary>
    /// Requests created before this timestamp
    /// </summary>
    public required DateTimeOffset RequestCreatedBefore { get; init; }
    
    /// <summary>
    /// Cancellation token that can be used to stop the stream gracefully
    /// </summary>
    public CancellationToken CancellationToken { get; init; }
}

/// <summary>
/// Message received when the sync unsync current message stream begins processing
/// </summary>
public class SyncUnsyncWorkerStreamStarted;

/// <summary>
/// Message received when the sync unsync current message stream reaches its end (successfully or due to error)
/// </summary>
public class SyncUnsyncWorkerStreamCompleted
{
    /// <summary>
    /// Whether the stream completed successfully
    /// </summary>
    public bool Success { get; init; }
    
    /// <summary>
    /// Neither required nor defaulted, so a completion message created without setting SinkDetails
    /// carries null here despite the non-nullable type.
    /// </summary>
    public FontSyncUnsyncStreamSinkDetails SinkDetails { get; init; }
    
    /// <summary>
    /// Exception that caused the stream to stop (if any)
    /// </summary>
    public Exception? Exception { get; init; }
}

//Internal message to trigger pull from database
public class SyncUnsyncRetryTick;

/// <summary>
/// Has no members and carries no data; a receiver can only react to its arrival, never to which
/// requests were added.
/// </summary>
public class SyncUnsyncRequestsAddedNotification;
