/*
 * Immutable request message asking a download worker to fetch one URL to a local path, with an
 * optional expected checksum, an optional cancellation token and downloader options. The worker
 * replies with a download status, and deletes the file at the path when that status is not the
 * default value.
 */
using Quanero.Sharable.Common.DataModal.Configurations.Download;

namespace Quanero.Download.Actor.Messages.Request
{
    public class RequestAssetDownload
    {
        public string  DownloadUrl                                      { get; }
        public string  DownloadPath                                     { get; }
        public string? ExpectedCheckSum                                 { get; }
        /// <summary>
        /// Null makes the download actor use a token from a new source that nothing cancels.
        /// </summary>
        public CancellationToken? CancellationToken                     { get; }
        public DownloaderConfigOptions DownloadConfigOptions            { get; }

        /// <summary>
        /// Takes the downloader options from DownloaderConfigOptions.Create() rather than from the
        /// caller.
        /// </summary>
        public RequestAssetDownload(string url, string destination, string? expectedCheckSum, CancellationToken? token = null)
        {
            DownloadUrl         = url;
            DownloadPath        = destination;
            ExpectedCheckSum    = expectedCheckSum;
            CancellationToken   = token;
            DownloadConfigOptions = DownloaderConfigOptions.Create();
        }

        public RequestAssetDownload(string url, string destination, string? expectedCheckSum, DownloaderConfigOptions downloadConfigOptions, CancellationToken? token = null)
        {
            DownloadUrl         = url;
            DownloadPath        = destination;
            ExpectedCheckSum    = expectedCheckSum;
            CancellationToken   = token;
            DownloadConfigOptions = downloadConfigOptions;
        }
    }
}
