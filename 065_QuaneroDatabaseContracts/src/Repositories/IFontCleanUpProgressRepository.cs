/*
 * Storage contract for font clean-up progress entries, adding a bulk mark-as-completed and a
 * delete of completed entries, each returning an int count.
 */
using Quanero.Database.Contracts.Models.Unified;

namespace Quanero.Database.Contracts.Repositories;

public interface IFontCleanUpProgressRepository : IEntityRepository<FontCleanUpProgress>
{
    /// <summary>
    /// Both per-entry dictionaries default to null, so callers may omit them.
    /// </summary>
    int BulkUpdateAllToCompleted(
        Dictionary<string, int>? cleanedFontsPerEntry = null,
        Dictionary<string, int>? failedFontsPerEntry = null);
    int DeleteAllWhereStatusCompleted();
}
