/*
 * Holds the offline-mode section of TelveVia, which CreateOfflineMode copies field by field. Entry
 * and last exchange are required at initialization, while exit and duration may be null.
 */
using System.Text.Json.Serialization;

namespace Quanero.Analytics.Core.Providers.Adobe.Models;

public sealed class AdobeOfflineMode
{
    [JsonPropertyName("lastSuccessfulNetworkExchange")]
    public required string LastSuccessfulNetworkExchange { get; init; }

    [JsonPropertyName("noContactEntry")]
    public required string NoContactEntry { get; init; }

    [JsonPropertyName("noContactExit")]
    public string? NoContactExit { get; init; }

    [JsonPropertyName("noContactDuration")]
    public string? NoContactDuration { get; init; }
}
