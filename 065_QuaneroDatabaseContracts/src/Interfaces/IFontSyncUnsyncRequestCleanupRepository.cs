/*
 * Repository contract for deleting completed sync/unsync requests created before a DateTime
 * cutoff.
 */
namespace Quanero.Database.Contracts.Interfaces;

public interface IFontSyncUnsyncRequestCleanupRepository
{
    Task DeleteCompletedFontSyncUnsyncRequests(DateTime createdBefore);
}
