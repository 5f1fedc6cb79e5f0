using Newtonsoft.Json;

namespace Quanero.Sharable.Common.DataModal.Analytics.Adobe.Payload
{
    public class UserInfo
    {
        /// <summary>
        /// Stored as given, with no format check.
        /// </summary>
        private string _Ecid;

        /// <summary>
        /// Represent the ADOBE user ID
        /// </summary>
        [JsonProperty("ecid")]
        public string Ecid { set => _Ecid = value; }
    }
}
