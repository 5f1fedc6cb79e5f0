/*
 * Carries an error code and message as FSM state data for the logout error state, where it is
 * logged and reported to the parent.
 */
using Quanero.Actor.Message.Interface.Fsm;

namespace Quanero.Logout.Data
{
    public class QuaneroLogoutFsmError : IData
    {
        public int ErrorCode { get; }
        public string Message { get; }

        public QuaneroLogoutFsmError(int errorCode, string errorMessage)
        {
            ErrorCode = errorCode;
            Message = errorMessage;
        }
    }
}
