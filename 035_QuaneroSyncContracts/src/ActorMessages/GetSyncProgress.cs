/*
 * A request message with no members; all instances are equal by value.
 */
namespace Quanero.Sync.Contracts.ActorMessages;

public sealed record GetSyncProgress;
