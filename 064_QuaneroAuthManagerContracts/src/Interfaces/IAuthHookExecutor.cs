using Quanero.AuthManager.Contracts.Enums;
using Quanero.AuthManager.Contracts.Models;

namespace Quanero.AuthManager.Contracts.Interfaces;

/// <summary>
/// Interface for executing authentication hooks.
/// </summary>
public interface IAuthHookExecutor
{
    /// <summary>
    /// Executes all registered hooks for a specific hook type.
    /// </summary>
    /// <param name="hookType">The type of hook to execute.</param>
    /// <param name="context">The context to pass to hooks.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Result indicating success or failure of hook execution.</returns>
    Task<AuthHookExecutionResult> ExecuteHooksAsync(
        AuthHookType hookType,
        AuthHookContext context,
        CancellationToken cancellationToken = default);
}
