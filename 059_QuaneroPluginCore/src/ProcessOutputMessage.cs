/*
 * Binds a JSON message's "type", "id" and "data" fields to nullable string properties.
 */
using System.Text.Json.Serialization;

namespace Quanero.Plugin.Core
{
    public class ProcessOutputMessage
    {
        [JsonPropertyName("type")]
        public string? Type { get; set; }
        [JsonPropertyName("id")]
        public string? Id { get; set; }
        [JsonPropertyName("data")]
        public string? Data { get; set; }

    }
}
