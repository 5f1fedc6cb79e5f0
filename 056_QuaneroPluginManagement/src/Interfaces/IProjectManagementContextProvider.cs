using System.Threading;
using System.Threading.Tasks;
using Quanero.GraphQLClient.Contracts.Models;

namespace Quanero.PluginManagement.Interfaces;

/// <summary>
/// Provides the project-management status (current user context, permissions,
/// linked project and related data).
/// </summary>
public interface IProjectManagementContextProvider
{
    /// <summary>
    /// With the default token, the request cannot be cancelled by the caller.
    /// </summary>
    Task<ProjectManagementStatusResponse> GetProjectManagementStatusAsync(CancellationToken token = default);
}
