/*
 * Describes an item listed under a plugin's Prerequisites. Every property except CPUArchs starts
 * empty rather than null, so keys missing from the JSON leave empty values.
 */
using System.Text.Json.Serialization;

namespace Quanero.Plugin.Core
{
    public class Prerequisite
    {
        [JsonPropertyName("ActionTypeSupported")]
        public List<string> ActionTypeSupported { get; set; } = new List<string>();
        [JsonPropertyName("Action")]
        public string Action { get; set; } = string.Empty;
        [JsonPropertyName("HostId")]
        public string HostId { get; set; } = string.Empty;
        [JsonPropertyName("PluginId")]
        public string PluginId { get; set; } = string.Empty;
        [JsonPropertyName("PluginType")]
        public string PluginType { get; set; } = string.Empty;
        [JsonPropertyName("Version")]
        public string Version { get; set; } = string.Empty;
        [JsonPropertyName("SupportedVersion")]
        public List<string> SupportedVersion { get; set; } = new List<string>();
        /// <summary>
        /// Left null when absent, which keeps the prerequisite on every architecture.
        /// </summary>
        [JsonPropertyName("CPUArchs")]
        public IList<string> CPUArchs { get; set; } = null;

        [JsonPropertyName("SourcePath")]
        public string SourcePath { get; set; } = string.Empty;
        [JsonPropertyName("TargetPath")]
        public string TargetPath { get; set; } = string.Empty;
        /// <summary>
        /// The internal setter keeps JSON from setting it; the value comes from a trailing slash or
        /// backslash on TargetPath.
        /// </summary>
        public bool IsTargetPathDirectory { get; internal set; } = false;
    }
}
