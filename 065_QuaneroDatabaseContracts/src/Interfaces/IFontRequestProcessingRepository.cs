/*
 * Repository contract that computes CleanupRequestStatusCounts for one user and correlation id,
 * given an initial total count and a cancellation token.
 */
using Quanero.Database.Contracts.Results;

namespace Quanero.Database.Contracts.Interfaces;

public interface IFontRequestProcessingRepository
{
    Task<CleanupRequestStatusCounts> GetCleanupRequestStatusCounts(
        string userId,
        string correlationId,
        int initialTotalCount,
        CancellationToken cancellationToken);
}
