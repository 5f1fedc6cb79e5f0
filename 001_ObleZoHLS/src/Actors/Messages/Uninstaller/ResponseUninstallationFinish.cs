/*
 * An immutable outcome message. The parameterless constructor means success with code 0; the int
 * constructor always means failure with the given code, even 0.
 */
namespace ObleZo.HLS.Actors.Messages.Uninstaller
{
    public class ResponseUninstallationFinish
    {
        public bool IsSuccess { get; }
        public int ErrorCode { get; }
        public ResponseUninstallationFinish(int errorCode)
        {
            IsSuccess = false;
            ErrorCode = errorCode;
        }

        public ResponseUninstallationFinish()
        {
            IsSuccess = true;
            ErrorCode = 0;
        }

    }
}
