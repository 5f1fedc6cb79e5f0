/*
 * Immutable IData carrying a login status string, which is set only through the constructor.
 */
using Quanero.Actor.Message.Interface.Fsm;

namespace Quanero.LogIn.Data
{
    public class LoginPullingStatus : IData
    {
        public string LoginStatus { get; }

        public LoginPullingStatus(string loginStatus)
        {
            LoginStatus = loginStatus;
        }
    }
}
