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

        private string _GlobalCustId;

        [JsonProperty("globalCustId")]
        public string GlobalCustId { set => _GlobalCustId = value; }

        private string _Guid;

        [JsonProperty("guid")]
        public string Guid { set => _Guid = value; }

        private string _EncryptedUserEmail;

        [JsonProperty("encryptedUserEmail")]
        public string EncryptedUserEmail { set => _EncryptedUserEmail = value; }

        private string _UserRole;

        [JsonProperty("userRole")]
        public string UserRole { set => _UserRole = value; }

        private string _UserSapId;

        [JsonProperty("userSapId")]
        public string UserSapId { set => _UserSapId = value; }

        private string _UserOnTrial;

        [JsonProperty("userOnTrial")]
        public string UserOnTrial { set => _UserOnTrial = value; }

        private string _AnonymisedID;

        [JsonProperty("anonymisedId")]
        public string AnonymisedID { set => _AnonymisedID = value; }

        private string _OAuthId;

        [JsonProperty("oAuthId")]
        public string OAuthId { set => _OAuthId = value; }
    }
}
