/*
 * IData carrying an integer error code and a message, and serving as the base of LoginError.
 */
using Quanero.Actor.Message.Interface.Fsm;

namespace Quanero.LogIn.Data
{
    public class QuaneroFsmError : IData
    {
        public int ErrorCode { get;}
        public string Message { get; }
        public QuaneroFsmError(int errorCode, string errorMessage)
        {
            ErrorCode = errorCode;
            Message = errorMessage;
        }
    }
}
