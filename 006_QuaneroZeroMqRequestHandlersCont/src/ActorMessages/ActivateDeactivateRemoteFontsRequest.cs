using System.Text.Json.Serialization;

namespace Quanero.ZeroMqRequestHandlers.Contracts.ActorMessages;

/// <summary>
/// System.Text.Json honours required: deserializing JSON that lacks action, source or fonts throws
/// rather than leaving them null.
/// </summary>
public class ActivateDeactivateRemoteFontsRequest
{
    /// <summary>
    /// "activate" or "deactivate"
    /// </summary>
    [JsonPropertyName("action")]
    public required string Action { get; init; }

    /// <summary>
    /// e.g. "ConvertedDesktop" / "ConvertedWeb" / "MacroConverter" etc.
    /// </summary>
    [JsonPropertyName("source")]
    public required string Source { get; init; }

    /// <summary>
    /// Each item tells us the font name/version, plus its MD5 data
    /// </summary>
    [JsonPropertyName("fonts")]
    public required IList<RemoteFontRequest> Fonts { get; init; }
}
