/*
 * Reply to an instance check: IsRunning true means another instance holds the lock, and Error is
 * set when the request was rejected.
 */
namespace ObleZo.Actor.Core.Messages.SingleInstanceManager;

public class ResponseInstanceCheck
{
    public bool IsRunning;
    public Exception? Error;

    public ResponseInstanceCheck(bool isInstanceAlreadyRunning, Exception? ex = null)
    {
        IsRunning = isInstanceAlreadyRunning;
        Error = ex;
    }
}
