using Quanero.HttpClient.Contracts.Interfaces;

namespace Quanero.HttpClient.Core;

/// <summary>
/// Holds uniquely named providers in registration order, which is also their execution order. Every
/// access takes the lock.
/// </summary>
public class HeaderProviderRegistry : IHeaderProviderRegistry
{
    private readonly List<IHeaderProvider> _providers = [];
    private readonly Lock _lock = new();

    /// <summary>
    /// Registers a header provider that will be invoked for each request.
    /// </summary>
    /// <param name="provider">The header provider to add.</param>
    public void RegisterProvider(IHeaderProvider provider)
    {
        using var _ = _lock.EnterScope();
        // Names compare ordinally and case-sensitively. A duplicate throws and leaves the list
        // unchanged.
        if (_providers.Any(p => p.Name == provider.Name))
        {
            throw new InvalidOperationException($"Header provider with name '{provider.Name}' is already registered");
        }
        _providers.Add(provider);
    }

    /// <summary>
    /// Removes a header provider by name.
    /// </summary>
    /// <param name="name">The name of the provider to remove.</param>
    /// <returns>True if a provider was removed, false if not found.</returns>
    public bool RemoveProvider(string name)
    {
        using var _ = _lock.EnterScope();
        return _providers.RemoveAll(p => p.Name == name) > 0;
    }

    /// <summary>
    /// Gets all registered header providers in execution order.
    /// </summary>
    /// <returns>Read-only collection of header providers.</returns>
    public IReadOnlyCollection<IHeaderProvider> GetProviders()
    {
        using var _ = _lock.EnterScope();
        // Returns a copy, so callers enumerate without the lock. Later registrations or removals
        // do not affect a request already in progress.
        return _providers.ToList().AsReadOnly();
    }

    /// <summary>
    /// Checks if a provider with the given name is registered.
    /// </summary>
    /// <param name="name">The provider name.</param>
    /// <returns>True if the provider is registered.</returns>
    public bool HasProvider(string name)
    {
        using var _ = _lock.EnterScope();
        return _providers.Any(p => p.Name == name);
    }

    /// <summary>
    /// Clears all registered header providers.
    /// </summary>
    public void ClearAll()
    {
        using var _ = _lock.EnterScope();
        _providers.Clear();
    }
}
