/*
 * Worker stream lifecycle messages: a bare start signal, a completion report with optional sink
 * details and exception, and a processing command defaulting to an empty user id and no
 * cancellation.
 */
using Quanero.FontStorage.Contracts.Models;

namespace Quanero.FontStorage.Contracts.ActorMessages;

public sealed class WorkerStreamStarted { }

public sealed class WorkerStreamCompleted
{
    public bool Success { get; init; }
    public FontStorageStreamSinkDetails? SinkDetails { get; init; }
    public Exception? Exception { get; init; }
}

public class StartStreamProcessing
{
    public string UserId { get; init; } = string.Empty;
    public CancellationToken CancellationToken { get; init; } = CancellationToken.None;
}
