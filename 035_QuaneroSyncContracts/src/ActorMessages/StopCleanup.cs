/*
 * Asks to stop a user's cleanup; the reply carries the user ID and whether it was stopped.
 */
namespace Quanero.Sync.Contracts.ActorMessages
{
    public sealed record StopCleanup(string UserId);

    public sealed record StopCleanupResponse(string UserId, bool WasStopped);
}
