using Newtonsoft.Json;

namespace Quanero.Sharable.Common.DataModal.Analytics.Adobe.Payload
{
    /// <summary>
    /// AdobePayload fills Id from the config and ContentType with a fixed string, on every instance
    /// it creates.
    /// </summary>
    public class SchemaRef
    {
        private string _Id;
        private string _ContentType;

        /// <summary>
        /// Represent the XDM schema ID - Adobe Analytics
        /// </summary>
        [JsonProperty("id")]
        public string Id { get => _Id; set => _Id = value; }

        /// <summary>
        /// Represent the content type of the schema
        /// </summary>
        [JsonProperty("contentType")]
        public string ContentType { get => _ContentType; set => _ContentType = value; }
    }
}
