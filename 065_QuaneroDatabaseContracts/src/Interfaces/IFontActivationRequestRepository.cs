/*
 * Repository contract covering font activation requests: adding them, fetching pages of them to
 * process, updating single requests or batches, and resetting failed ones. It also offers paged
 * queries for active font conflicts. Every method returns a Task and takes an optional
 * cancellation token.
 */
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.Database.Contracts.Requests;
using Quanero.Database.Contracts.Results;

namespace Quanero.Database.Contracts.Interfaces
{
    public interface IFontActivationRequestRepository
    {
        Task<IList<FontActivationRequest>> GetFontActivationRequestsToProcess(
            PaginationInput paginationInput,
            DateTimeOffset requestCreatedBefore,
            CancellationToken ct = default);

        Task UpdateActivationRequest(FontActivationRequest request, CancellationToken ct = default);

        Task AddFontActivationRequestsToDatabase(
            IList<FontActivationRequest> requests,
            CancellationToken ct = default);

        Task UpdateActivationRequests(
            IList<FontActivationRequest> requests,
            CancellationToken ct = default);

        Task<IList<FontActivationRequest>> GetFontActivationRequestsByCorrelationId(
            string correlationId,
            CancellationToken ct = default);

        /// <summary>
        /// UpdateDeactivationRequests takes no input, so which requests it updates is decided
        /// entirely by the implementation.
        /// </summary>
        Task UpdateDeactivationRequests(CancellationToken ct = default);

        Task<IList<ActiveFontConflict>> GetActiveFontConflicts(
            PaginationInput paginationInput,
            CancellationToken ct = default);
        
        /// <summary>
        /// This takes the same PaginationInput as GetActiveFontConflicts, so a caller can pair a
        /// page of conflicts with its page count.
        /// </summary>
        Task<PageCount> GetActiveFontConflictsPageInfo(
            PaginationInput paginationInput,
            CancellationToken ct = default);

        /// <summary>
        /// Resets all <see cref="FontActivationRequestState.FailedApiRequest"/> activation requests to
        /// <see cref="FontActivationRequestState.Pending"/> state.
        /// </summary>
        /// <returns>The number of requests that were reseted.</returns> 
        Task<int> ResetFailedApiRequestsToPendingState(CancellationToken ct = default);
    }
}
