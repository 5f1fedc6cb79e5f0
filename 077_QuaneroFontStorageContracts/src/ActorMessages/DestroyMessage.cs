/*
 * Destroy request requiring a user id, and a reply with a success flag and active worker count.
 */
using Akka.Actor;

namespace Quanero.FontStorage.Contracts.ActorMessages;

public sealed class DestroyMessage
{
    public required string UserId { get; init; }

    public DestroyMessage() { }

}

public sealed class DestroyResponse
{
    public bool Success { get; init; }
    
    public int ActiveWorkersCount { get; init; }

    public DestroyResponse() { }
}
