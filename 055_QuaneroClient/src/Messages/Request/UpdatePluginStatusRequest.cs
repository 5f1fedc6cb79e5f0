/*
 * Shapes a JSON body whose data object holds six string fields for plugin and host details. Each
 * JsonProperty attribute fixes the JSON key, so renaming a C# property leaves the key unchanged.
 */
using Newtonsoft.Json;

namespace Quanero.Client.Messages.Request
{
    public class UpdatePluginStatusRequestData
    {
        [JsonProperty("HostVersion")]
        public string HostVersion { get; set; }
        [JsonProperty("PluginId")]
        public string PluginId { get; set; }
        [JsonProperty("HostId")]
        public string HostId { get; set; }
        [JsonProperty("HostName")]
        public string HostName { get; set; }
        [JsonProperty("PluginType")]
        public string PluginType { get; set; }
        [JsonProperty("Command")]
        public string Command { get; set; }
    }

    public class UpdatePluginStatusRequest
    {
        /// <summary>
        /// Serialized under the lowercase key data, not the property name Data.
        /// </summary>
        [JsonProperty("data")]
        public UpdatePluginStatusRequestData Data { get; set; }
    }
}
