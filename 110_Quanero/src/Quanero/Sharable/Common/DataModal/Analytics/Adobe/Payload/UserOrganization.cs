using Newtonsoft.Json;

namespace Quanero.Sharable.Common.DataModal.Analytics.Adobe.Payload
{
    /// <summary>
    /// Represent the User Organization information (held by AdobeAnalyticsProperties, not yet filled).
    /// </summary>
    public class UserOrganization
    {
        private string _CompanyName;

        [JsonProperty("companyName")]
        public string CompanyName { get => _CompanyName; set => _CompanyName = value; }
    }
}
