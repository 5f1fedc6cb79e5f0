/*
 * Non-sealed record that carries a read-only list of conflict resolution attempts as one message.
 */
using Quanero.Database.Contracts.Models.Unified;

namespace Quanero.Sync.Contracts.ActorMessages;

public record AddConflictResolutionAttempts(IReadOnlyList<FontConflictResolutionAttempt> Attempts);
