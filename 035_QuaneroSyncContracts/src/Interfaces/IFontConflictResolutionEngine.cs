/*
 * A contract for three conflict operations: classify a list of active conflict records into a
 * ConflictType, plan one resolution attempt from an input, and fold attempt items into one
 * aggregate outcome.
 */
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.Sync.Contracts.Models;

namespace Quanero.Sync.Contracts.Interfaces;

public interface IFontConflictResolutionEngine
{
    ConflictType ClassifyConflictType(
        IReadOnlyList<ActiveFontConflictRecord> records);

    FontConflictResolutionAttempt Plan(
        ConflictResolutionInput input);

    ConflictResolutionAttemptAggregateOutcome GetAggregatedOutcome(
        IReadOnlyList<FontConflictResolutionAttemptItem> items);
}
