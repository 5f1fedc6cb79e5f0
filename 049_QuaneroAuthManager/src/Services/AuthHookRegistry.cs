using System.Collections.Concurrent;
using Quanero.AuthManager.Contracts.Enums;
using Quanero.AuthManager.Contracts.Interfaces;
using Quanero.AuthManager.Contracts.Models;

namespace Quanero.AuthManager.Services;

/// <summary>
/// Manages registration and retrieval of authentication hooks.
/// </summary>
public sealed class AuthHookRegistry : IAuthHookRegistry
{
    private readonly ConcurrentDictionary<string, AuthHook> _hooksByName = new();
    private readonly ConcurrentDictionary<AuthHookType, List<AuthHook>> _hooksByType = new();
    private readonly Lock _lock = new Lock();

    /// <summary>
    /// Registers a new authentication hook.
    /// </summary>
    /// <param name="hook">The hook to register.</param>
    /// <exception cref="ArgumentException">Hook name is null or empty.</exception>
    /// <exception cref="InvalidOperationException">Hook with the same name is already registered.</exception>
    public void RegisterHook(AuthHook hook)
    {
        // Whitespace-only names are rejected; names are compared ordinally and case-sensitively.
        if (string.IsNullOrWhiteSpace(hook.Name))
        {
            throw new ArgumentException("Hook name cannot be null or empty.", nameof(hook));
        }

        // The lock makes the duplicate check and the writes to both dictionaries one step; the
        // concurrent dictionaries alone would not keep them in step.
        using (this._lock.EnterScope())
        {
            if (IsRegisteredInternal(hook.Name))
            {
                throw new InvalidOperationException($"Hook with name '{hook.Name}' is already registered.");
            }

            // Add to name dictionary
            this._hooksByName[hook.Name] = hook;

            // Add to type dictionary
            if (!this._hooksByType.TryGetValue(hook.Type, out List<AuthHook>? value))
            {
                value = new List<AuthHook>();
                this._hooksByType[hook.Type] = value;
            }

            // The lists are plain List instances, changed and read only under the lock; append
            // order is the order GetHooks returns.
            value.Add(hook);
        }
    }

    /// <summary>
    /// Unregisters an authentication hook by name.
    /// </summary>
    /// <param name="hookName">The name of the hook to unregister.</param>
    /// <returns>True if the hook was unregistered; false if it was not found.</returns>
    /// <exception cref="ArgumentException">Hook name is null or empty.</exception>
    public bool UnregisterHook(string hookName)
    {
        if (string.IsNullOrWhiteSpace(hookName))
        {
            throw new ArgumentException("Hook name cannot be null or empty.", nameof(hookName));
        }

        using (this._lock.EnterScope())
        {
            if (!this._hooksByName.TryRemove(hookName, out AuthHook? hook))
            {
                return false;
            }

            // Remove from type dictionary
            if (this._hooksByType.TryGetValue(hook.Type, out List<AuthHook>? hooksOfType))
            {
                // A list emptied this way stays in the dictionary; GetHooks then returns an empty
                // copy.
                hooksOfType.Remove(hook);
            }

            return true;
        }
    }

    /// <summary>
    /// Gets all hooks of the specified type in registration order.
    /// </summary>
    /// <param name="hookType">The hook type to retrieve.</param>
    /// <returns>A read-only copy of the hooks of that type.</returns>
    public IReadOnlyList<AuthHook> GetHooks(AuthHookType hookType)
    {
        using (this._lock.EnterScope())
        {
            // Returns a copy made under the lock, so callers can enumerate it while others
            // register or unregister.
            return this._hooksByType.TryGetValue(hookType, out List<AuthHook>? hooks) ? hooks.ToList() : new List<AuthHook>();
        }
    }

    /// <summary>
    /// Checks if a hook with the specified name is registered.
    /// </summary>
    /// <param name="hookName">The name of the hook to check.</param>
    /// <returns>True if the hook is registered; otherwise false.</returns>
    public bool IsRegistered(string hookName)
    {
        // Unlike registration and removal, a blank name here returns false rather than throwing.
        if (string.IsNullOrWhiteSpace(hookName))
        {
            return false;
        }

        using (this._lock.EnterScope())
        {
            return IsRegisteredInternal(hookName);
        }
    }

    /// <summary>
    /// Checks if a hook with the specified name is registered (internal, requires lock).
    /// </summary>
    private bool IsRegisteredInternal(string hookName)
    {
        return this._hooksByName.ContainsKey(hookName);
    }
}
