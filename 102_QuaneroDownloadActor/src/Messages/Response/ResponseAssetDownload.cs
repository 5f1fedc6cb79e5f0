/*
 * Reply messages from the download worker, carrying either the status of a download or a looked-up
 * file name.
 */
using Quanero.Download.Enums;
using System.Runtime.CompilerServices;

namespace Quanero.Download.Actor.Messages.Response
{
    public class ResponseAssetDownload
    {
        public DownloadStatus Status { get; }

        public ResponseAssetDownload(DownloadStatus status)
        {
            Status = status;
        }
    }

    public class ResponseFileName
    {
        public string FileName { get; private set; }
        public ResponseFileName(string fileName)
        {
            // A null name becomes empty, the same value that is sent when the lookup fails.
            FileName = fileName ?? string.Empty;
        }
    }
}
