/*
 * Stores font conflict resolution attempts and reports changes through the AttemptsChanged event.
 * Its handler type is nullable, so it may have no subscribers. Attempts are fetched by attempt id
 * or psName, listed when pending, paged as history together with an int count, and finalized
 * through UpdateOutcome.
 */
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Events;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.Database.Contracts.Requests;

namespace Quanero.Database.Contracts.Repositories;

public interface IFontConflictResolutionAttemptRepository : IEntityRepository<FontConflictResolutionAttempt>
{
    event EventHandler<FontConflictResolutionAttemptChangedEventArgs>? AttemptsChanged;

    /// <summary>
    /// The return type is nullable, so callers must handle a missing attempt.
    /// </summary>
    FontConflictResolutionAttempt? GetByAttemptId(string attemptId);
    IList<FontConflictResolutionAttempt> GetByPsName(string psName);
    IList<FontConflictResolutionAttempt> GetPendingAttempts();

    (IReadOnlyList<FontConflictResolutionAttempt>, int) GetPagedConflictResolutionAttemptHistory(
        PaginationInput paginationInput);

    int GetCount();
    /// <summary>
    /// finalizedAtUtc is nullable, so an outcome can be stored without a time.
    /// </summary>
    void UpdateOutcome(string attemptId, ConflictResolutionAttemptAggregateOutcome aggregateOutcome, DateTime? finalizedAtUtc);

    IReadOnlyList<string> FilterPsNamesWithoutPendingAttempts(IEnumerable<string> psNames);
}
