/*
 * Sealed class with no members, so it carries no data and its type alone is the signal.
 */
namespace Quanero.Sync.Contracts.ActorMessages;

public sealed class DestroyConflictResolutionResponse;
