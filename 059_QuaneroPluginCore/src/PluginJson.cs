/*
 * Root of the plugin config JSON: the lowercase version and plugins keys hold the config version
 * and the plugin list.
 */
using System.Text.Json.Serialization;

namespace Quanero.Plugin.Core
{
    public class PluginJson
    {
        [JsonPropertyName("version")] public string Version { get; set; }
        [JsonPropertyName("plugins")] public PluginCollection Plugins { get; set; }
    }
}
