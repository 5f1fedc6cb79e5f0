using Quanero.Sharable.Common.DataModal.Analytics.Adobe.Payload;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Quanero.Sharable.Common.DataModal.Analytics.Adobe
{
    /// <summary>
    /// Groups the event properties. Every member can only be set: values go into private fields and
    /// cannot be read back through this class.
    /// </summary>
    public class AdobeAnalyticsProperties
    {
        /// <summary>
        /// Represent API related details
        /// </summary>
        [JsonProperty("apiDetails")]
        public ApiDetails ApiDetails { set => _ApiDetails = value; }

        /// <summary>
        /// Represents application details
        /// </summary>
        [JsonProperty("appDetails")]
        public AppDetails AppDetails { set => _AppDetails = value; }

        /// <summary>
        /// Represent the list of events with event name and count value
        /// </summary>
        [JsonProperty("events")]
        public IDictionary<string, IDictionary<string, int>> Events { set => _Events = value; }

        /// <summary>
        /// Represent the User information
        /// </summary>
        [JsonProperty("userInfo")]
        public UserInfo UserInfo { set => _UserInfo = value; }

        /// <summary>
        /// Represent the Font lists
        /// </summary>
        [JsonProperty("fontList")]
        public List<FontList> FontList { get => _FontLists; set => _FontLists = value; }

        /// <summary>
        /// Represent the User Organization information
        /// </summary>
        [JsonProperty("userOrganization")]
        public UserOrganization UserOrganization { set => _UserOrganization = value; }

        private ApiDetails _ApiDetails = null;

        private AppDetails _AppDetails = null;

        /// <summary>
        /// Events starts as an empty dictionary rather than null, but the setter can still replace
        /// it with null.
        /// </summary>
        private IDictionary<string, IDictionary<string, int>> _Events = new Dictionary<string, IDictionary<string, int>>();

        /// <summary>
        /// Represent the Font lists
        /// </summary>
        private List<FontList> _FontLists = null;

        private UserInfo _UserInfo = null;

        /// <summary>
        /// Represent the User Organization information
        /// </summary>
        private UserOrganization _UserOrganization = null;

        /// <summary>
        /// Constructor for AdobeAnalyticsProperties
        /// </summary>
        public AdobeAnalyticsProperties()
        {
        }
    }
}
