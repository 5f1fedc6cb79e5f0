/*
 * Repository contract that reconciles records after cleanup from the failed paths and returns a
 * count.
 */
namespace Quanero.Database.Contracts.Interfaces;

public interface IFontCleanupReconciliationRepository
{
    Task<int> ReconcileAfterCleanup(IEnumerable<string> failedPaths);
}
