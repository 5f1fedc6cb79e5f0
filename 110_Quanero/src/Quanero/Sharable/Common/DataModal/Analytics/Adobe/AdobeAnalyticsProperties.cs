using Quanero.Sharable.Common.DataModal.Analytics.Adobe.Payload;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Quanero.Sharable.Common.DataModal.Analytics.Adobe
{
    /// <summary>
    /// Groups the event properties. Every member can be set and read: values are kept in private fields
    /// behind the public properties.
    /// </summary>
    public class AdobeAnalyticsProperties
    {
        /// <summary>
        /// Represent API related details
        /// </summary>
        [JsonProperty("apiDetails")]
        public ApiDetails ApiDetails { get => _ApiDetails; set => _ApiDetails = value; }

        /// <summary>
        /// Represents application details
        /// </summary>
        [JsonProperty("appDetails")]
        public AppDetails AppDetails { get => _AppDetails; set => _AppDetails = value; }

        /// <summary>
        /// Represent the list of events with event name and count value
        /// </summary>
        [JsonProperty("events")]
        public IDictionary<string, IDictionary<string, int>> Events { get => _Events; set => _Events = value; }

        /// <summary>
        /// Represent the User information
        /// </summary>
        [JsonProperty("userInfo")]
        public UserInfo UserInfo { get => _UserInfo; set => _UserInfo = value; }

        /// <summary>
        /// Represent the Font lists
        /// </summary>
        [JsonProperty("fontList")]
        public List<FontList> FontList { get => _FontLists; set => _FontLists = value; }

        /// <summary>
        /// Represent the User Organization information
        /// </summary>
        [JsonProperty("userOrganization")]
        public UserOrganization UserOrganization { get => _UserOrganization; set => _UserOrganization = value; }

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
