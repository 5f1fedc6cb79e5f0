namespace Quanero.HttpClient.Contracts.Config;

/// <summary>
/// Configuration for a logical client profile. Multiple HTTP clients can be defined
/// by assigning distinct logical keys (e.g., "UacApi", "AadGraph", "Partner-X").
/// </summary>
public class NetworkConfig
{
    // Optional helper constant for using "Default" as the client key
    public const string DefaultClientKey = "Default";

    /// <summary>
    /// Key = logical client name. Value = client configuration.
    /// Example keys: "Default", "UacApi", "AadGraph"
    /// You may optionally define a "Default" profile; otherwise, the resolver falls back to
    /// <c>HttpConfig.Default</c> when a key is missing.
    /// </summary>
    public Dictionary<string, HttpConfig> Clients { get; set; } = [];
}
