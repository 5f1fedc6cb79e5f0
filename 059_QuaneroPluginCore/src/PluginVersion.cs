/*
 * Binds the JSON "name" and "version" fields; PluginConfigHelper deserializes version files into
 * it.
 */
using System.Text.Json.Serialization;

namespace Quanero.Plugin.Core
{
    public class PluginVersion
    {
        [JsonPropertyName("name")]
        public string? Name { get; set; }
        [JsonPropertyName("version")]
        public string? Version { get; set; }

    }
}
