/*
 * Downloads a file from a URL to a local path, checks it against an expected MD5 checksum, and
 * reports the outcome as a DownloadStatus instead of throwing. Download first validates the URL
 * and destination directory, then streams the response into a new file through the stream wrapper,
 * and finally hashes the closed file. Exceptions during transfer are logged and mapped to
 * Cancelled, InvalidDestinationPath or Failed.
 */
using Microsoft.Extensions.Logging;
using Quanero.Download.Enums;
using Quanero.Download.Interface;
using System.Security.Cryptography;
using System.Buffers;
using Microsoft.Extensions.Http;
using System.IO.Abstractions;
using Quanero.Sharable.WrapperInterfaces;
using Quanero.Sharable.Common.DataModal.Configurations.Download;

namespace Quanero.Download
{
    public class AssetDownload : IAssetDownload
    {
        private readonly IHttpClientFactory httpClientFactory;
        private readonly IFileSystem fileSystem;
        private readonly IStreamWrapper streamWrapper;
        private readonly ILogger<AssetDownload> logger;
        private readonly ICryptoHashWrapperFactory cryptoHashWrapperFactory;
        /// <summary>
        /// Used both to take the file name from the URL path and to get the destination's
        /// directory.
        /// </summary>
        private readonly IPath pathHelper;
        public AssetDownload(IHttpClientFactory httpClientFactory,
            IFileSystem fileSystem,
            IPath pathHelper,
            IStreamWrapper streamWrapper,
            ICryptoHashWrapperFactory cryptoHashWrapperFactory,
            ILogger<AssetDownload> logger)
        {
            this.httpClientFactory = httpClientFactory;
            this.fileSystem = fileSystem;
            this.streamWrapper = streamWrapper;
            this.logger = logger;
            this.cryptoHashWrapperFactory = cryptoHashWrapperFactory;
            this.pathHelper = pathHelper;
        }

        

        public async Task<DownloadStatus> Download(string downloadUrl, string destinationPath, string expectedCheckSum, DownloaderConfigOptions downloadConfig, CancellationToken token)
        {
            var validationStatus = ValidateInput(downloadUrl, destinationPath);
            if (validationStatus != DownloadStatus.Success)
            {
                return await Task.FromResult(validationStatus);
            }
            try
            {
                // Each call creates the client registered as DEFAULT and disposes it afterwards,
                // so the timeout set below affects only this instance.
                using (HttpClient hc = httpClientFactory.CreateClient("DEFAULT"))
                {
                    // Without a configured value the client keeps its existing timeout.
                    if (downloadConfig.HttpClientTimeOutInSec.HasValue)
                    {
                        hc.Timeout = TimeSpan.FromSeconds(downloadConfig.HttpClientTimeOutInSec.Value);
                    }
                    using (var response = await hc.GetStreamAsync(downloadUrl, token))
                    {
                        using (FileSystemStream outputStream = fileSystem.File.Create(destinationPath))
                        {
                            // Copies using the configured buffer size in KB and stream read
                            // timeout, honouring the caller's token.
                            await streamWrapper.CopyToLinkedCancellationAsync(response, outputStream, downloadConfig.MaxBufferSizeInKB, downloadConfig.StreamReadTimeOutInSec, token);
                        }
                    }
                }
                // Runs after both streams are disposed, so the hash covers the fully written,
                // closed file.
                return await HandleDownloadSuccess(destinationPath, expectedCheckSum, token);
            }
            catch (TaskCanceledException ex)
            {
                // HttpClient also reports its own timeout as TaskCanceledException, so a timeout
                // ends up as Cancelled too.
                this.logger.LogWarning(ex,"[AssetDownload] Download was cancelled for {DownloadUrl}", downloadUrl);
                return DownloadStatus.Cancelled;
            }
            catch (NotSupportedException ex)
            {
                // Raised by file creation for an unsupported path format, even though the
                // directory check passed.
                this.logger.LogError(ex,"[AssetDownload] Invalid destination path: {DestinationPath}", destinationPath);
                return DownloadStatus.InvalidDestinationPath;
            }
            catch (Exception ex)
            {
                this.logger.LogError(ex, "[AssetDownload] Exception while downloading {DownloadUrl} to {DestinationPath}", downloadUrl, destinationPath);
                return DownloadStatus.Failed;
            }
        }


        /// <summary>
        /// Hashes the file with MD5 and returns InvalidChecksum on a mismatch, otherwise Success.
        /// </summary>
        private async Task<DownloadStatus> HandleDownloadSuccess(string downloadedPath, string expectedCheckSum, CancellationToken token)
        {
            
            ICryptoHashWrapper md5HashWrapper = cryptoHashWrapperFactory.Create(Sharable.Common.Enums.HASH_ALGO.MD5);
            var calculatedHash = await md5HashWrapper.ComputeHash(downloadedPath,token);
            // The expected value is lowercased before an exact string comparison, so an expected
            // "AB12" is compared as "ab12".
            var isCheckSumMatched = calculatedHash.Equals(expectedCheckSum.ToLower());
            if (!isCheckSumMatched)
            {
                logger.LogError(new Exception("error while checking checksum"), $"CheckSum of file {downloadedPath} is not matched Expected: {expectedCheckSum} Actual: {calculatedHash}");
                return DownloadStatus.InvalidChecksum;
            }
            return DownloadStatus.Success;
        }


        /// <summary>
        /// Both checks always run, but the URL result wins: an invalid URL plus a missing directory
        /// yields InvalidUrl.
        /// </summary>
        private DownloadStatus ValidateInput(string downloadUrl, string downloadPath)
        {
            var isValidUrl = IsValidDownloadUrl(downloadUrl);
            var isValidDestinationPath = IsValidDestinationPath(downloadPath);
            if (!isValidUrl)
            {
                return DownloadStatus.InvalidUrl;
            }
            else if (!isValidDestinationPath)
            {
                return DownloadStatus.InvalidDestinationPath;
            }
            return DownloadStatus.Success;
        }
        private bool IsValidDownloadUrl(string url)
        {
            try
            {
                Uri resultURI = new Uri(url);
                string[] allowedSchemes = { Uri.UriSchemeHttp, Uri.UriSchemeHttps, Uri.UriSchemeFile, Uri.UriSchemeFtps, Uri.UriSchemeFtp };
                if ((resultURI.IsAbsoluteUri) && (allowedSchemes.Contains(resultURI.Scheme)))
                {
                    string fileName = pathHelper.GetFileName(resultURI.AbsolutePath);
                    return !string.IsNullOrEmpty(fileName);
                }
            }
            catch (UriFormatException ex)
            {
                logger.LogError(ex,"[IsValidDownloadUrl]Exception while checking IsValidDownloadUrl for url "+url);
            }
            return false;

        }
        /// <summary>
        /// The destination's directory must already exist, since nothing here creates it; a root
        /// path has a null directory name and is rejected.
        /// </summary>
        private bool IsValidDestinationPath(string destinationPath)
        {
            var dirPath = pathHelper.GetDirectoryName(destinationPath);
            if (dirPath == null)
            {
                return false;
            }
            return fileSystem.Directory.Exists(dirPath);
        }   
        
    }
}
