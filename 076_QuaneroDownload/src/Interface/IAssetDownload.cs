/*
 * Contract for downloading a URL to a local file, verified against an expected checksum and
 * returning a status.
 */
using Quanero.Download.Enums;
using Quanero.Sharable.Common.DataModal.Configurations.Download;
namespace Quanero.Download.Interface
{
    public interface IAssetDownload
    {
        Task<DownloadStatus> Download(string downloadUrl, string destinationPath, string expectedCheckSum, DownloaderConfigOptions downloadConfig, CancellationToken token);
    }
}
