using Quanero.Download.Contracts.Models;

namespace Quanero.Download.Contracts.Interfaces;

/// <summary>
/// Cancellation travels in DownloadRequest.Token, so this method takes no CancellationToken of its
/// own; read the outcome from Status.
/// </summary>
public interface IAssetDownload
{
    /// <summary>
    ///     Downloads an asset from a URL, optionally validates its checksum,
    ///     and streams it to a local destination.
    /// </summary>
    /// <param name="request">
    ///     Download request containing the source URL, destination directory, optional file name,
    ///     optional expected checksum, and the hash algorithm to use.
    /// </param>
    /// <returns>
    ///     A <see cref="DownloadResponse"/> indicating whether the download succeeded, failed,
    ///     or encountered a checksum validation error.
    /// </returns>
    Task<DownloadResponse> Download(DownloadRequest request);
}
