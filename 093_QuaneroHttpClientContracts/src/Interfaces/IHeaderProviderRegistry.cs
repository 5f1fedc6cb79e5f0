namespace Quanero.HttpClient.Contracts.Interfaces;

/// <summary>
/// Registry for external code to manage dynamic header providers.
/// </summary>
public interface IHeaderProviderRegistry
{
    /// <summary>
    /// Takes the provider instance; later removal and lookup go by its Name, not the instance.
    /// </summary>
    void RegisterProvider(IHeaderProvider provider);

    /// <summary>
    /// Removes the header provider with the specified name.
    /// </summary>
    bool RemoveProvider(string name);

    /// <summary>
    /// Gets a snapshot of all registered providers.
    /// </summary>
    IReadOnlyCollection<IHeaderProvider> GetProviders();

    /// <summary>
    /// Checks whether a provider with the given name is registered.
    /// </summary>
    bool HasProvider(string name);

    /// <summary>
    /// Clears all registered providers.
    /// </summary>
    void ClearAll();
}
