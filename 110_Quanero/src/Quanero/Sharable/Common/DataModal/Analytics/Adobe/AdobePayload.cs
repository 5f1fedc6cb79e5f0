/*
 * Builds the header-and-body payload for one analytics event from the configured options and the
 * event. The constructor stores both inputs, builds the header from the config, then builds the
 * body from the config and the event. Only those two results are serialized, under "header" and
 * "body". A null config or event throws a NullReferenceException during construction.
 */
using Quanero.Sharable.Common.DataModal.Analytics.Adobe.Payload;
using Quanero.Sharable.Common.DataModal.Configurations.Analytics;
using Newtonsoft.Json;
using System;

namespace Quanero.Sharable.Common.DataModal.Analytics.Adobe
{
    public class AdobePayload
    {
        /// <summary>
        /// Constructor to generate <see cref="AdobePayload"/> object
        /// </summary>
        /// <param name="config"><see cref="AdobeAnalyticsConfigOptions"/></param>
        /// <param name="analyticsEvent"><see cref="AdobeAnalyticsEvent"/></param>
        public AdobePayload(AdobeAnalyticsConfigOptions config, AdobeAnalyticsEvent analyticsEvent)
        {
            // Both fields must be assigned before GetHeader and GetBody run, because those methods
            // read them.
            _config = config;
            this.analyticsEvent = analyticsEvent;
            Header = GetHeader();
            Body = GetBody();
        }

        #region Private Variables
        private readonly AdobeAnalyticsConfigOptions _config;
        private readonly AdobeAnalyticsEvent analyticsEvent;
        /// <summary>
        /// Json.NET serializes these private fields because of the JsonProperty attribute, while
        /// the two unmarked private fields above stay out of the JSON.
        /// </summary>
        [JsonProperty("header")]
        private readonly Header Header;
        [JsonProperty("body")]
        private readonly Body Body;
        #endregion

        #region Private Methods
        /// <summary>
        /// The config's source name replaces Source's own default, even when the config value is
        /// null.
        /// </summary>
        private Header GetHeader()
        {
            return new Header
            {
                SchemaRef = GetSchemaRef(),
                Source = new Source { Name = _config.SourceName },
                DatasetId = _config.DataSetID,
                ImsOrgId = _config.OrgId
            };
        }

        private Body GetBody()
        {
            return new Body
            {
                XdmMeta = GetXdmMeta(),
                XdmEntity = GetXdmEntity()
            };
        }

        /// <summary>
        /// Each call returns a new instance, so the header and xdmMeta hold separate objects with
        /// equal values.
        /// </summary>
        private SchemaRef GetSchemaRef()
        {
            return new SchemaRef
            {
                Id = _config.SchemaRefID,
                ContentType = "application/vnd.adobe.xed-full+json;version=1.0"
            };
        }

        private XdmMeta GetXdmMeta()
        {
            return new XdmMeta
            {
                SchemaRef = GetSchemaRef()
            };
        }

        private XdmEntity GetXdmEntity()
        {
            AnalyticsEventName eventName;
            Enum.TryParse<AnalyticsEventName>(analyticsEvent.Event, out eventName);

            // The event's properties object is referenced, not copied. If the event's Timestamp is
            // null, empty or whitespace, the current UTC time is used, with three-digit
            // milliseconds, a literal T and a trailing Z.
            return new XdmEntity
            {
                _Id = "/uri-reference",
                AdobeAnalyticsProperties = analyticsEvent.Properties,
                EventType = analyticsEvent.EventType,
                IdentityMap = new IdentityMap
                {
                    Key = new System.Collections.Generic.List<Key>
                    {
                        new Key
                        {
                            AuthenticatedState = "ambiguous",
                            Id = "Sample value",
                            Primary = false
                        }
                    }
                },
                Timestamp = string.IsNullOrWhiteSpace(analyticsEvent.Timestamp) ? DateTime.UtcNow.ToString("yyyy-MM-dd'T'HH:mm:ss.fff'Z'") : analyticsEvent.Timestamp
            };
        }
        #endregion
    }
}
