using Microsoft.Extensions.Configuration;
using Quanero.Configuration.Contracts;

namespace Quanero.Configuration.Core.Runtime;

/// <summary>
/// In-memory configuration provider that supports dynamic updates
/// and integrates cleanly with Microsoft.Extensions.Configuration.
/// </summary>
/// <remarks>
/// Supports case-insensitive keys and implements <see cref="IRuntimeConfiguration"/>
/// so it can be exposed directly from the configuration composition root.
/// </remarks>
public sealed class RuntimeConfigurationProvider
    : ConfigurationProvider, IRuntimeConfiguration
{
    // Lock object for thread-safe operations on the internal configuration dictionary.
    private readonly Lock _lock = new();

    /// <summary>
    /// Loads initial configuration data into the provider.
    /// </summary>
    /// <remarks>
    /// This method initializes the <see cref="ConfigurationProvider.Data"/> dictionary with
    /// an empty, case-insensitive set of entries.
    /// It is called automatically by the configuration system when the provider is first built.
    /// </remarks>
    public override void Load()
    {
        // Replaces Data with a fresh, empty dictionary, so "Key" and "key" name one entry. Build
        // always returns the same provider, so building the builder again reruns Load and drops
        // every value set so far.
        Data = new Dictionary<string, string?>(StringComparer.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Sets or updates a configuration value by key.
    /// </summary>
    /// <remarks>
    /// Changes are stored in memory only; call <see cref="ReloadConfig"/> to notify
    /// consumers. This method is thread-safe.
    /// </remarks>
    /// <param name="key">The configuration key to set or update.</param>
    /// <param name="value">The value to assign to the specified key. May be <see langword="null"/>.</param>
    public void SetConfig(string key, string? value)
    {
        using (_lock.EnterScope())
        {
            // Adds or overwrites without raising a reload. A null value is still stored as an
            // entry, but GetAll leaves it out.
            Data[key] = value;
        }
    }

    /// <summary>
    /// Removes a configuration entry identified by the specified key.
    /// </summary>
    /// <remarks>
    /// If the specified key does not exist, this method has no effect.
    /// This method is thread-safe.
    /// </remarks>
    /// <param name="key">The configuration key to remove. The key is case-insensitive.</param>
    public void RemoveConfig(string key)
    {
        using (_lock.EnterScope())
        {
            // A missing key is not an error; Remove just returns false.
            Data.Remove(key);
        }
    }

    /// <summary>
    /// Reloads the configuration data.
    /// </summary>
    /// <remarks>
    /// Raises the configuration change notification for subscribers.
    /// </remarks>
    public void ReloadConfig()
    {
        // Fires even if nothing changed since the last call.
        OnReload();
    }

    /// <summary>
    /// Returns all configuration entries that have non-null values.
    /// </summary>
    public IReadOnlyDictionary<string, string> GetAll()
    {
        using (_lock.EnterScope())
        {
            // Copies under the lock, so callers get a snapshot. The copy uses the default comparer
            // and is case-sensitive, unlike Data. Example: after SetConfig("A", "1") and
            // SetConfig("b", null), the result is { "A": "1" }.
            return Data
                .Where(kv => kv.Value is not null)
                .ToDictionary(kv => kv.Key, kv => kv.Value!)!;
        }
    }
}
