using System.Threading;
using Quanero.Sync.Contracts.Models;


namespace Quanero.Sync.Contracts.ActorMessages;

/// <summary>
/// Message to request the ObserveItemRequestcurrentMessageStreamActor to start its Akka.NET Streams processing loop
/// </summary>
public class StartStreamProcessing
{
    /// <summary>
    /// Cancellation token that can be used to stop the stream gracefully
    /// </summary>
    public CancellationToken CancellationToken { get; init; }
}

/// <summary>
/// Message received when the observe item request current message stream begins processing
/// </summary>
public class WorkerStreamStarted;

/// <summary>
/// Message received when the observe item request current message stream reaches its end (successfully or due to error)
/// </summary>
public class WorkerStreamCompleted
{
    /// <summary>
    /// Whether the stream completed successfully
    /// </summary>
    public bool Success { get; init; }
    
    /// <summary>
    /// Not marked required and given no default, so SinkDetails stays null when a sender omits it,
    /// even though the type is declared non-nullable; receivers cannot assume it is set.
    /// </summary>
    public StreamSinkDetails SinkDetails { get; init; }
    
    /// <summary>
    /// Exception that caused the stream to stop (if any)
    /// </summary>
    public Exception? Exception { get; init; }
}
