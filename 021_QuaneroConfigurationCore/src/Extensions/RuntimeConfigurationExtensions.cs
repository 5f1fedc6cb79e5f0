using Microsoft.Extensions.Configuration;
using Quanero.Configuration.Core.Runtime;

namespace Quanero.Configuration.Core.Extensions;


/// <summary>
/// Provides extension methods for integrating runtime configuration support
/// with <see cref="IConfigurationBuilder"/>.
/// </summary>
/// <remarks>
/// These extensions allow dynamic, in-memory configuration values to be registered
/// and later accessed through the configuration management pipeline.
/// </remarks>
public static class RuntimeConfigurationExtensions
{
    /// <summary>
    /// Registers the runtime configuration provider with the configuration builder.
    /// </summary>
    /// <remarks>
    /// This method adds a special configuration provider that reads values from
    /// an in-memory dictionary, making it useful for dynamic application
    /// configuration updates and testing scenarios.
    /// </remarks>
    /// <param name="builder">The configuration builder to which the provider will be added.</param>
    /// <returns>
    /// The same <see cref="IConfigurationBuilder"/> instance for chaining further calls.
    /// </returns>
    public static IConfigurationBuilder AddRuntimeConfiguration(
        this IConfigurationBuilder builder)
    {
        // Each call creates its own source and provider. Calling twice adds two sources, but
        // Properties keeps only the second provider.
        var source = new RuntimeConfigurationSource();
        // Sources added later override earlier ones for the same key, so runtime values only take
        // precedence if this is called after the other sources.
        builder.Add(source);

        // Store it so we can resolve it later from the same builder instance
        builder.Properties[ProviderKey] = source.Provider;

        return builder;
    }

    /// <summary>
    /// Gets the <see cref="RuntimeConfigurationProvider"/> instance registered on the specified configuration builder.
    /// </summary>
    /// <remarks>
    /// Use this method to access the runtime configuration provider, which allows dynamic updates to configuration
    /// values at runtime. This method must be called after the runtime configuration provider has been added to the
    /// builder; otherwise, an exception will be thrown.
    /// </remarks>
    /// <param name="builder">The configuration builder instance. Must have a runtime configuration provider registered.</param>
    /// <returns>The <see cref="RuntimeConfigurationProvider"/> associated with the configuration builder.</returns>
    /// <exception cref="InvalidOperationException">
    /// Thrown if a runtime configuration provider has not been registered with the specified configuration builder.
    /// </exception>
    public static RuntimeConfigurationProvider GetRuntimeConfigurationProvider(
        this IConfigurationBuilder builder)
    {
        // The lookup only sees this builder instance. A value stored under ProviderKey that is not
        // a RuntimeConfigurationProvider is treated the same as no registration.
        if (builder.Properties.TryGetValue(ProviderKey, out var value) &&
            value is RuntimeConfigurationProvider provider)
        {
            return provider;
        }

        throw new InvalidOperationException(
            "Runtime configuration provider was not registered. " +
            "Call AddRuntimeConfiguration on the configuration builder first.");
    }

    // Unique key to store the provider instance on the builder's properties collection.
    private const string ProviderKey = "RuntimeConfigurationProvider";
}
