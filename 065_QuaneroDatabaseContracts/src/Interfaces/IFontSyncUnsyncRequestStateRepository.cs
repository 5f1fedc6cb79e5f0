/*
 * Repository contract for correcting stuck sync/unsync requests and resetting failed API requests;
 * only the reset returns a count.
 */
namespace Quanero.Database.Contracts.Interfaces;

public interface IFontSyncUnsyncRequestStateRepository
{
    Task CorrectRequestsStuckInProcessingState();

    Task<int> ResetFailedApiRequests();
}
