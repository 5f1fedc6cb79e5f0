using Quanero.PluginManagement.Contracts.Models;

namespace Quanero.PluginManagement.Contracts.Interfaces
{
    /// <summary>
    /// Discovery API client abstraction for resolving variable font matches.
    /// </summary>
    public interface IDiscoverySearchClient
    {
        /// <summary>
        /// The cancellation token lets a caller abandon a slow Discovery lookup.
        /// </summary>
        Task<DiscoveryVariableFontMatch> ResolveVariableFontMatchAsync(string searchQuery, CancellationToken ct);
    }
}
