/*
 * A positional record with no parameters; the empty parentheses add no members.
 */
namespace Quanero.Sync.Contracts.ActorMessages;

public sealed record RestartSyncProgress();
