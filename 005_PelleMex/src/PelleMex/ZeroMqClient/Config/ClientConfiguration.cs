using System.Text.Json.Serialization;

namespace PelleMex.ZeroMqClient.Config;

/// <summary>
/// Root configuration object that combines all component configurations into a single unified config
/// </summary>
public class ClientConfiguration
{
    /// <summary>
    /// A section missing from the JSON keeps these default instances instead of becoming null.
    /// </summary>
    [JsonPropertyName("zeromq")]
    public ZeroMqConfig ZeroMq { get; set; } = new();

    [JsonPropertyName("logging")]
    public LoggingConfig Logging { get; set; } = new();
}
