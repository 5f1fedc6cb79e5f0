using Quanero.AuthManager.Contracts.Enums;
using Quanero.AuthManager.Contracts.Models;

namespace Quanero.AuthManager.Contracts.Interfaces;

/// <summary>
/// Interface for registering authentication hooks.
/// </summary>
public interface IAuthHookRegistry
{
    /// <summary>
    /// Registers a hook to be executed at a specific lifecycle point.
    /// </summary>
    /// <param name="hook">The hook to register.</param>
    void RegisterHook(AuthHook hook);

    /// <summary>
    /// Removes a previously registered hook.
    /// </summary>
    /// <param name="hookName">The name of the hook to remove.</param>
    /// <returns>True if the hook was found and removed; otherwise, false.</returns>
    bool UnregisterHook(string hookName);

    /// <summary>
    /// Gets all hooks registered for a specific hook type, ordered by execution order.
    /// </summary>
    /// <param name="hookType">The type of hooks to retrieve.</param>
    /// <returns>List of hooks for the specified type, ordered by execution order.</returns>
    IReadOnlyList<AuthHook> GetHooks(AuthHookType hookType);

    /// <summary>
    /// Checks if a hook with the specified name is registered.
    /// </summary>
    /// <param name="hookName">The name of the hook.</param>
    /// <returns>True if the hook is registered; otherwise, false.</returns>
    bool IsRegistered(string hookName);
}
