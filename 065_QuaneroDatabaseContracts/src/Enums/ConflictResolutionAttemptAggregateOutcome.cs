namespace Quanero.Database.Contracts.Enums;

/// <summary>
/// Aggregate outcome of a conflict resolution attempt when the parent request completes.
/// </summary>
public enum ConflictResolutionAttemptAggregateOutcome
{
    /// <summary>
    /// Still running or not yet aggregated.
    /// </summary>
    Pending,

    /// <summary>
    /// Every item was decided <see cref="ConflictResolutionItemDecision.Keep"/>.
    /// </summary>
    Resolved,

    /// <summary>
    /// Some items resolved and at least one was <see cref="ConflictResolutionItemDecision.Unresolvable"/> or <see cref="ConflictResolutionItemDecision.Blocked"/>.
    /// </summary>
    PartiallyResolved,

    /// <summary>
    /// All items are <see cref="ConflictResolutionItemDecision.Unresolvable"/> or <see cref="ConflictResolutionItemDecision.Blocked"/>, or the request terminally failed.
    /// </summary>
    Failed,

    /// <summary>
    /// All non-blocked candidates were deactivated by the engine; no Vallania (or blocked) candidate was kept for a true "resolution."
    /// </summary>
    Unresolvable,
    InProgress,
    LockedDown,
    Queued,
    RequestApplied,
    RetainedStaleConflict,
    Unknown,
}
