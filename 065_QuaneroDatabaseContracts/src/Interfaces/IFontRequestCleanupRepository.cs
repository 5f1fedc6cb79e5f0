/*
 * Repository contract for deleting completed font download requests older than a cutoff, returning
 * a count.
 */
namespace Quanero.Database.Contracts.Interfaces;

public interface IFontRequestCleanupRepository
{
    Task<int> DeleteCompletedFontDownloadRequestsCreatedBefore(
        DateTimeOffset createdBeforeUtc,
        CancellationToken cancellationToken);
}
