/*
 * Wraps the list of identity keys, which is serialized under the JSON name "key".
 */
using System.Text.Json.Serialization;

namespace Quanero.Analytics.Core.Providers.Adobe.Models;

public sealed class IdentityMap
{
    [JsonPropertyName("key")]
    public required List<Key> Key { get; init; }
}
