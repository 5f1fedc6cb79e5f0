using Newtonsoft.Json;
using Quanero.Actor.Message.Interface.Fsm;
using Quanero.Client.ClientConstant;
using Quanero.LogIn.Data;
using Quanero.LogIn.State;
using Quanero.Logout.Data;
using Quanero.Logout.State;

namespace ObleZo.HLS.Helper
{
    /// <summary>
    /// The sign-in status protocol to the tray app. The login and logout actors report their state
    /// names; these map to the client states of ClientEvent, and the data sent with
    /// LoginStatusResponse is a JSON object {"Status": client state, "Data": payload}: the user for
    /// AUTHENTICATED, {"LoginUrl"} while AUTHENTICATING, {"ErrorCode", "Message"} on an error, null
    /// otherwise. States without a mapping give an empty status and are not passed on.
    /// </summary>
    public static class AuthenticationStateHelper
    {
        private static readonly IDictionary<string, string> ClientStatusByState = new Dictionary<string, string>
        {
            { LoginState.Initilizing.ToString(), ClientEvent.INITILIAZING },
            { LoginState.LoginRequired.ToString(), ClientEvent.UNAUTHENTICATED },
            { LoginState.FetchUserCodeAndDeviceCodeFinished.ToString(), ClientEvent.AUTHENTICATING },
            { LoginState.LoginSuccessFullFinished.ToString(), ClientEvent.AUTHENTICATED },
            { LoginState.ErrorState.ToString(), ClientEvent.AUTHENTICATION_ERROR },
            { LogoutState.InitializingLogout.ToString(), ClientEvent.UNAUTHENTICATING },
            { LogoutState.LogoutProcessFinished.ToString(), ClientEvent.UNAUTHENTICATED },
            { LogoutState.ErrorStateLogout.ToString(), ClientEvent.AUTHENTICATED }
        };

        public static string GetClientLoginStatus(string stateName) =>
            ClientStatusByState.TryGetValue(stateName, out var status) ? status : string.Empty;

        public static string GetClientLoginResponseData(string stateName, IData data)
        {
            var status = GetClientLoginStatus(stateName);
            object payload = data switch
            {
                UserCookieDetailData userCookieDetail => userCookieDetail.User,
                LoginUrl loginUrl => new { loginUrl.Url },
                QuaneroFsmError error => new { error.ErrorCode, error.Message },
                QuaneroLogoutFsmError error => new { error.ErrorCode, error.Message },
                _ => null
            };
            return Serialize(status, payload);
        }

        public static string GetLoginStatusData(UserDetail userDetail) => Serialize(ClientEvent.AUTHENTICATED, userDetail);

        public static string GetLoggingOutStatusData() => Serialize(ClientEvent.UNAUTHENTICATING, null);

        private static string Serialize(string status, object payload) =>
            JsonConvert.SerializeObject(new { Status = status, Data = payload });
    }
}
