/*
 * One identity entry in IdentityMap, holding its authentication state, id and primary flag. All
 * three are required at initialization.
 */
using System.Text.Json.Serialization;

namespace Quanero.Analytics.Core.Providers.Adobe.Models;

public sealed class Key
{
    [JsonPropertyName("authenticatedState")]
    public required string AuthenticatedState { get; init; }

    [JsonPropertyName("id")]
    public required string Id { get; init; }

    [JsonPropertyName("primary")]
    public required bool Primary { get; init; }
}
