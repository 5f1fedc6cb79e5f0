namespace Quanero.ConnectUpdater.Configuration.Options;

/// <summary>
/// Both URLs stay empty unless they are configured or overridden by the environment variables in
/// PostConfigureUpdateServerConfigOptions.
/// </summary>
public class UpdateServerConfigOptions
{
    /// <summary>
    /// URL for the update service '/version' endpoint.
    /// </summary>
    public string VersionUrl { get; set; } = string.Empty;

    /// <summary>
    /// Public HTTPS URL for the small versions.json blocklist (fetched before proxy env is applied).
    /// </summary>
    public string DeprecationBlocklistUrl { get; set; } = string.Empty;
}
