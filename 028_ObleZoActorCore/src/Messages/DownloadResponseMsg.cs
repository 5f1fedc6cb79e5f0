/*
 * Download result struct. The exception constructor always sets IsSuccess to false, and the bool
 * constructor leaves Error null. A default value has IsSuccess false and Error null.
 */
namespace ObleZo.Actor.Core.Messages;

public struct DownloadResponseMsg
{
    public bool IsSuccess{get;}
    public Exception? Error{get;}

    public DownloadResponseMsg(bool isSuccess)
    {
        Error = null;
        IsSuccess = isSuccess;
    }
    
    public DownloadResponseMsg(Exception ex)
    {
        IsSuccess = false;
        Error = ex;
    }
}
