using System;

namespace PelleMex.ZeroMqClient.Config;

/// <summary>
/// Process-wide holder of the client configuration, created on first use with the defaults of
/// <see cref="ClientConfiguration"/>.
/// </summary>
public sealed class ConfigManager
{
    private static readonly Lazy<ConfigManager> _instance = new(() => new ConfigManager());

    public static ConfigManager Instance => _instance.Value;

    public ClientConfiguration Configuration { get; } = new();

    /// <summary>
    /// Default DEALER endpoint.
    /// </summary>
    public string Endpoint => Configuration.ZeroMq.Connection.Endpoint;

    private ConfigManager() { }
}
