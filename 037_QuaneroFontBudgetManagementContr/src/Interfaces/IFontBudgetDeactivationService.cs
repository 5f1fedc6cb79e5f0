using System.Threading;
using System.Threading.Tasks;
using Quanero.FontBudgetManagement.Contracts.Models;

namespace Quanero.FontBudgetManagement.Contracts.Interfaces;

/// <summary>
/// Both calls are asynchronous and take an optional token; omitting it passes default, which is
/// CancellationToken.None and can never be cancelled.
/// </summary>
public interface IFontBudgetDeactivationService
{
    /// <summary>
    /// Deactivates unused fonts.
    /// </summary>
    /// <param name="request">Deactivation request</param>
    /// <param name="cancellationToken">Cancellation token</param>
    /// <returns>Deactivation result</returns>
    Task<DeactivateUnusedFontsResponse> DeactivateUnusedFontsAsync(
        DeactivateUnusedFontsRequest request,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Gets current count of activated fonts.
    /// </summary>
    Task<int> GetActivatedFontsCountAsync(CancellationToken cancellationToken = default);
}
