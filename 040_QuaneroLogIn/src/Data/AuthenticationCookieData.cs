/*
 * Immutable state-machine data that pairs a cookie with a token, a request id and optional
 * authentication and user details.
 */
using Quanero.Actor.Message.Interface.Fsm;
using Quanero.Sharable.Common.DataModal;

namespace Quanero.LogIn.Data
{
    public class AuthenticationCookieData : IData
    {
        /// <summary>
        /// token service
        /// </summary>
        public string Token { get; }
        public string RequestId { get; }
        public string Cookie { get; }
        public AuthenticationDetail AuthDetail { get; }
        public UserDetail UserDetailData { get; }
        
        /// <summary>
        /// The cookie comes first, ahead of the token, so positional callers must keep that order.
        /// </summary>
        public AuthenticationCookieData(string cookie, string token, string requestId = "",AuthenticationDetail detail = null, UserDetail userDetailData = null)
        {
            Token = token;
            Cookie = cookie;
            RequestId = requestId;
            // Null details remain null; otherwise the stored values are the results of Clone and
            // DeepCopy.
            AuthDetail = detail?.Clone();
            UserDetailData = userDetailData?.DeepCopy();
        }
    }
}
