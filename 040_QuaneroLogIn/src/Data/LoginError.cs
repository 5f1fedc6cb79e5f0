/*
 * Generic state-machine error that adds a typed Data payload to the error code and message.
 */
namespace Quanero.LogIn.Data
{
    public class LoginError<T> : QuaneroFsmError
    {
        public T Data { get; }

        public LoginError(int errorCode, string errorMessage, T data) : base(errorCode, errorMessage)
        {
            Data = data;
        }

        /// <summary>
        /// This overload leaves Data at default(T).
        /// </summary>
        public LoginError(int errorCode, string errorMessage) : base(errorCode, errorMessage)
        {}
    }
}
