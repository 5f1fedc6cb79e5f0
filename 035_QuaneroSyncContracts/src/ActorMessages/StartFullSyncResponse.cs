/*
 * A result with a Success flag and an optional Message; both can be set only by an object
 * initializer.
 */
namespace Quanero.Sync.Contracts.ActorMessages;

public class StartFullSyncResponse
{
    public bool Success { get; init; }
    public string? Message { get; init; }
}
