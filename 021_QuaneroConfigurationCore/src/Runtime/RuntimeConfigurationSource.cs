using Microsoft.Extensions.Configuration;

namespace Quanero.Configuration.Core.Runtime;

/// <summary>
/// Represents a configuration source that produces a <see cref="RuntimeConfigurationProvider"/>.
/// </summary>
/// <remarks>
/// Used internally to register runtime configuration with the configuration pipeline.
/// </remarks>
internal sealed class RuntimeConfigurationSource : IConfigurationSource
{
    /// <inheritdoc />
    public IConfigurationProvider Build(IConfigurationBuilder builder)
        => Provider;

    /// <summary>
    /// Gets the provider instance that backs this configuration source.
    /// </summary>
    internal RuntimeConfigurationProvider Provider { get; } = new();
}
