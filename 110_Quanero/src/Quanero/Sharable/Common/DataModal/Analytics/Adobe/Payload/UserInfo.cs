/*
 * Carries the user identity fields of an event, nested under userInfo by AdobeAnalyticsProperties.
 * Each is a settable string written under its camel-case JSON name, and unset fields stay null,
 * which Json.NET writes as null unless the serializer settings drop nulls.
 */
using Newtonsoft.Json;

namespace Quanero.Sharable.Common.DataModal.Analytics.Adobe.Payload
{
    public class UserInfo
    {
        private string _Ecid;

        /// <summary>
        /// Represent the ADOBE user ID
        /// </summary>
        [JsonProperty("ecid")]
        public string Ecid { get => _Ecid; set => _Ecid = value; }

        private string _GlobalCustId;

        [JsonProperty("globalCustId")]
        public string GlobalCustId { get => _GlobalCustId; set => _GlobalCustId = value; }

        private string _Guid;

        [JsonProperty("guid")]
        public string Guid { get => _Guid; set => _Guid = value; }

        /// <summary>
        /// The class stores this value exactly as given and applies no encryption itself.
        /// </summary>
        private string _EncryptedUserEmail;

        [JsonProperty("encryptedUserEmail")]
        public string EncryptedUserEmail { get => _EncryptedUserEmail; set => _EncryptedUserEmail = value; }

        private string _UserRole;

        [JsonProperty("userRole")]
        public string UserRole { get => _UserRole; set => _UserRole = value; }

        private string _UserSapId;

        [JsonProperty("userSapId")]
        public string UserSapId { get => _UserSapId; set => _UserSapId = value; }

        /// <summary>
        /// Stored as a string rather than a bool, so whatever text the caller sets is sent
        /// unchanged.
        /// </summary>
        private string _UserOnTrial;

        [JsonProperty("userOnTrial")]
        public string UserOnTrial { get => _UserOnTrial; set => _UserOnTrial = value; }

        /// <summary>
        /// The JSON key is anonymisedId, spelled differently from the C# property name.
        /// </summary>
        private string _AnonymisedID;

        [JsonProperty("anonymisedId")]
        public string AnonymisedID { get => _AnonymisedID; set => _AnonymisedID = value; }

        private string _OAuthId;

        [JsonProperty("oAuthId")]
        public string OAuthId { get => _OAuthId; set => _OAuthId = value; }
    }
}
