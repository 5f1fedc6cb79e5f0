/*
 * Repository contract for correcting font download requests stuck in processing, returning a
 * count.
 */
namespace Quanero.Database.Contracts.Interfaces;

public interface IFontRequestStateRepository
{
    Task<int> CorrectFontDownloadRequestsStuckInProcessing(CancellationToken ct);
}
