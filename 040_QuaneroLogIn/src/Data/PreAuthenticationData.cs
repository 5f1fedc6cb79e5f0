/*
 * Immutable IData holding a user code and a device code, with a subtype that adds an API id.
 */
using Quanero.Actor.Message.Interface.Fsm;

namespace Quanero.LogIn.Data
{
    public class PreAuthenticationData : IData
    {
        public string UserCode { get; }
        public string DeviceCode { get; }
        public PreAuthenticationData(string userCode, string deviceCode)
        {
            UserCode = userCode;
            DeviceCode = deviceCode;
        }
    }
    /// <summary>
    /// Because it derives from PreAuthenticationData, an instance can be used anywhere the base
    /// type is accepted, with the extra ApiId.
    /// </summary>
    public class PreAuthenticationDataWithApiId : PreAuthenticationData
    {
        public string ApiId { get; }
        public PreAuthenticationDataWithApiId(string userCode, string deviceCode, string apiId) : base(userCode, deviceCode)
        {
            ApiId = apiId;
        }
    }
}
