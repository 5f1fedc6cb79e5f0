/*
 * Immutable state-machine data holding a token, a request id and optional authentication and user
 * details.
 */
using Quanero.Actor.Message.Interface.Fsm;
using Quanero.Sharable.Common.DataModal;

namespace Quanero.LogIn.Data
{
    public class AuthenticationAndUserData : IData
    {
        /// <summary>
        /// token service
        /// </summary>
        public string Token { get; }
        public string RequestId { get; }
        public AuthenticationDetail AuthDetail { get; }
        public UserDetail UserDetailData { get; }

        /// <summary>
        /// The request id defaults to an empty string and both detail objects default to null.
        /// </summary>
        public AuthenticationAndUserData(string token, string requestId = "", AuthenticationDetail authDetail = null, UserDetail userDetailData = null)
        {
            Token = token;
            RequestId = requestId;
            // A null detail stays null because the null-conditional skips Clone; otherwise the
            // property keeps what Clone returns, and user details likewise keep what DeepCopy
            // returns.
            AuthDetail = authDetail?.Clone();
            UserDetailData = userDetailData?.DeepCopy();
        }
    }
}
