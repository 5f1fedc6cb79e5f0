/*
 * Per-item decision in a conflict resolution; Keep is zero, the default.
 */
namespace Quanero.Database.Contracts.Enums;

public enum ConflictResolutionItemDecision
{
    Keep,
    Deactivate,
    Unresolvable,
    Blocked,
    Block,
    KeepActive,
    KeepLocked,
    Lost,
    Won,
}
