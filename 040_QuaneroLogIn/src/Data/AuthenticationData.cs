/*
 * Immutable state-machine data holding a token, a request id and an optional authentication
 * detail.
 */
using Quanero.Actor.Message.Interface.Fsm;
using Quanero.Sharable.Common.DataModal;

namespace Quanero.LogIn.Data
{
    public class AuthenticationData : IData
    {
        /// <summary>
        /// token service
        /// </summary>
        public string Token { get; }
        public string RequestId { get; }
        public AuthenticationDetail AuthDetail { get; }


        public AuthenticationData(string token, string requestId = "", AuthenticationDetail authDetail = null)
        {
            Token = token;
            RequestId = requestId;

            // When no detail is passed, the explicit check leaves AuthDetail at null instead of
            // calling Clone on it.
            if (authDetail != null)
            {
                AuthDetail = authDetail.Clone();
            }
        }
    }
}
