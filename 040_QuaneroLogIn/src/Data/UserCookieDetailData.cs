/*
 * Immutable IData pairing a user's detail data with a cookie string.
 */
using Quanero.Actor.Message.Interface.Fsm;
using Quanero.Sharable.Common.FSMDataModel;

namespace Quanero.LogIn.Data
{
    public class UserCookieDetailData : IData
    {
        public UserDetailData User { get; }
        public string Cookie { get; }
        public UserCookieDetailData(UserDetailData user,string cookie)
        {
            // The reference is stored as passed, with no clone, unlike the authentication data
            // types.
            User = user;
            Cookie = cookie;
        }
    }
}
