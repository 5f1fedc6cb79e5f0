using Newtonsoft.Json;

namespace Quanero.Sharable.Common.DataModal.Analytics.Adobe.Payload
{
    /// <summary>
    /// Each value is kept in a private field, read and written through its property.
    /// AdobePayload sets all four, and a null from the config is stored as null.
    /// </summary>
    public class Header
    {
        private SchemaRef _SchemaRef;
        private string _ImsOrgId;
        private string _DatasetId;
        private Source _Source;

        /// <summary>
        /// Represent the API schema reference
        /// </summary>
        [JsonProperty("schemaRef")]
        public SchemaRef SchemaRef { get => _SchemaRef; set => _SchemaRef = value; }

        /// <summary>
        /// Represent the ADOBE Organization ID
        /// </summary>
        [JsonProperty("imsOrgId")]
        public string ImsOrgId { get => _ImsOrgId; set => _ImsOrgId = value; }

        /// <summary>
        /// Represent the DataSet ID
        /// </summary>
        [JsonProperty("datasetId")]
        public string DatasetId { get => _DatasetId; set => _DatasetId = value; }

        /// <summary>
        /// Represent the source - Product / Services
        /// </summary>
        [JsonProperty("source")]
        public Source Source { get => _Source; set => _Source = value; }
    }
}
