/*
 * Represents the event entity inside the body. AdobePayload sets every property, taking the
 * properties and event type from the event and the id, identity map and timestamp from its own
 * values.
 */
using Newtonsoft.Json;

namespace Quanero.Sharable.Common.DataModal.Analytics.Adobe.Payload
{
    public class XdmEntity
    {
        private string _entityId;
        private AdobeAnalyticsProperties _adobeAnalyticsProperties;
        private string _eventType;
        private IdentityMap _identityMap;
        private string _timestamp;

        [JsonProperty("_id")]
        public string _Id { get => _entityId; set => _entityId = value; }

        /// <summary>
        /// The JSON key differs from the property name, so readers of the payload find the event
        /// properties under that key.
        /// </summary>
        [JsonProperty("_telvevia")]
        public AdobeAnalyticsProperties AdobeAnalyticsProperties { get => _adobeAnalyticsProperties; set => _adobeAnalyticsProperties = value; }

        [JsonProperty("eventType")]
        public string EventType { get => _eventType; set => _eventType = value; }

        [JsonProperty("identityMap")]
        public IdentityMap IdentityMap { get => _identityMap; set => _identityMap = value; }

        [JsonProperty("timestamp")]
        public string Timestamp { get => _timestamp; set => _timestamp = value; }
    }
}
