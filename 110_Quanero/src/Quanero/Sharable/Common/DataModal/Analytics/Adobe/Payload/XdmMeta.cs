/*
 * Wraps the schema reference that AdobePayload places under the body's xdmMeta key.
 */
using Newtonsoft.Json;

namespace Quanero.Sharable.Common.DataModal.Analytics.Adobe.Payload
{
    public class XdmMeta
    {
        private SchemaRef _SchemaRef;

        [JsonProperty("schemaRef")]
        public SchemaRef SchemaRef { get => _SchemaRef; set => _SchemaRef = value; }
    }
}
