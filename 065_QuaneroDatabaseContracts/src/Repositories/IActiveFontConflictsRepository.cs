/*
 * Repository for active font conflict records. On top of the entity operations it adds lookup by
 * psName, paging that also returns the total item count, a bulk update, and a ConflictsChanged
 * event for listeners.
 */
using System.Collections.Generic;
using Quanero.Database.Contracts.Models.Unified;

namespace Quanero.Database.Contracts.Repositories;

public interface IActiveFontConflictsRepository : IEntityRepository<ActiveFontConflicts>
{
    ActiveFontConflicts GetByPsName(string psName);
    
    (IReadOnlyList<ActiveFontConflicts> ConflictingList, int TotalNumberOfItems) GetPagedActiveConflicts(
        Requests.PaginationInput paginationInput);
    
    void UpdateActiveFontConflictsRecords(IEnumerable<ActiveFontConflicts> conflicts);

    event System.EventHandler ConflictsChanged;
}
