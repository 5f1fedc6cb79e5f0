/*
 * Repository contract for bulk completing and deleting cleanup progress entries, with each method
 * returning a count.
 */
namespace Quanero.Database.Contracts.Interfaces;

public interface IFontCleanupProgressRepository
{
    Task<int> BulkUpdateAllCleanupProgressToCompleted(
        Dictionary<string, int> cleanedFontsPerEntry,
        Dictionary<string, int> failedFontsPerEntry);

    Task<int> DeleteCompletedCleanupProgress();
}
