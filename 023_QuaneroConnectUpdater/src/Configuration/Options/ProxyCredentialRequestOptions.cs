namespace Quanero.ConnectUpdater.Configuration.Options;

/// <summary>
/// Settings for the update-channel proxy credential request and local answer socket.
/// </summary>
public sealed class ProxyCredentialRequestOptions
{
    /// <summary>
    /// <c>appsettings.json</c> configuration section name for these options.
    /// </summary>
    public const string SectionName = "ProxyCredentialRequest";

    /// <summary>
    /// Seconds to wait for the UI to publish proxy credentials before using empty credentials.
    /// </summary>
    public int TimeoutSeconds { get; set; } = 5;
}
