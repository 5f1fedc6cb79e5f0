using Newtonsoft.Json;

namespace Quanero.Sharable.Common.DataModal.Analytics.Adobe.Payload
{
    /// <summary>
    /// Holds the xdmMeta and xdmEntity parts. Both are set by AdobePayload.GetBody.
    /// </summary>
    public class Body
    {
        private XdmMeta _XdmMeta;
        private XdmEntity _XdmEntity;

        /// <summary>
        /// Represent meta information of xdm entity
        /// </summary>
        [JsonProperty("xdmMeta")]
        public XdmMeta XdmMeta { get => _XdmMeta; set => _XdmMeta = value; }

        /// <summary>
        /// Represent the xdm related information
        /// </summary>
        [JsonProperty("xdmEntity")]
        public XdmEntity XdmEntity { get => _XdmEntity; set => _XdmEntity = value; }
    }
}
