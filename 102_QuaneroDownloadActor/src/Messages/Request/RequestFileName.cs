/*
 * Message asking a download worker for the file name given in a URL's response headers.
 */
namespace Quanero.Download.Actor.Messages.Request
{
    public class RequestFileName
    {
        public string DownloadUrl
        {
            get;
        }

        public RequestFileName(string downloadUrl)
        {
            DownloadUrl = downloadUrl;
        }
    }
}
