/*
 * Schema reference with an id and a content type, both required. The mapper places one in the
 * header and one in the body metadata.
 */
using System.Text.Json.Serialization;

namespace Quanero.Analytics.Core.Providers.Adobe.Models;

public sealed class SchemaRef
{
    [JsonPropertyName("id")]
    public required string Id { get; init; }

    [JsonPropertyName("contentType")]
    public required string ContentType { get; init; }
}
