/*
 * Downloads one URL to a file inside a destination directory and reports the outcome as a
 * DownloadResponse instead of throwing. Download validates the request and fetches the headers. It
 * then builds a contained file path from the request's name or the Content-Disposition header, and
 * lets HandleExistingFile and ResolveFilePath apply the conflict policy. Finally it streams the
 * body to disk and checks the optional checksum. One stopwatch times both header arrival and the
 * whole operation, and exceptions from Download and its helpers are turned into a status by
 * GetDownloadErrorInfo.
 */
using System.Net.Http.Headers;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Quanero.Download.Contracts;
using Quanero.Download.Contracts.Enums;
using Quanero.Download.Contracts.Interfaces;
using Quanero.Download.Contracts.Models;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Contracts.Models;


namespace Quanero.Download.Core;

public class AssetDownload(IHttpClientFactory httpClientFactory, IStreamWrapper streamWrapper,
    IHashCalculatorFactory cryptoHashWrapperFactory,
    IFileSystemHelper fileSystemHelper,
    IOptions<DownloaderConfigOptions> options,
    IDownloadUtilities downloadUtilities,
    ILogger<AssetDownload> logger) : IAssetDownload
{
    private readonly DownloaderConfigOptions _options = options.Value;

    /// <summary>
    /// Returns early in three places: failed validation, a usable existing file under Skip, and the
    /// catch block. Otherwise the response carries the written byte count and the checksum outcome.
    /// </summary>
    public async Task<DownloadResponse> Download(DownloadRequest request)
    {
        var stopwatch = System.Diagnostics.Stopwatch.StartNew();
        // Stays zero when the failure happens before headers arrive, so a failed connection can be
        // told apart from a failed body transfer.
        TimeSpan headersResolutionTime = default;
        try
        {
            var validationResult = downloadUtilities.InputValidator.ValidateInput(request);
            if (!validationResult.IsValid)
            {
                return new DownloadResponse
                {
                    Status = DownloadStatus.ValidationFailed,
                    ErrorMessage = validationResult.ErrorMessage
                };
            }

            var clientName = request.ClientName ?? options.Value.HttpClient;

            var httpClient = httpClientFactory.CreateClient(clientName);

            // ResponseHeadersRead returns once headers are in and leaves the body unread, so it
            // can be streamed to disk without buffering it all in memory. The using keeps the
            // response alive until copying ends.
            using var httpResponse = await httpClient.GetAsync(
                request.DownloadUrl,
                HttpCompletionOption.ResponseHeadersRead, request.Token);

            headersResolutionTime = stopwatch.Elapsed;

            // Non-2xx codes throw HttpRequestException here, which GetDownloadErrorInfo reports
            // with the status code.
            httpResponse.EnsureSuccessStatusCode();

            using var response = await httpResponse.Content.ReadAsStreamAsync(request.Token);
            // The name is resolved after the request because it may come from the response's
            // Content-Disposition header, so the request is sent even when an existing file is
            // later reused.
            var filePath = GetFilePath(request, httpResponse.Content.Headers);
            fileSystemHelper.CreateDirectoryIfNotExists(request.DestinationPath);

            // Check existing file and handle based on plan
            var existingFileResult = await HandleExistingFile(request, filePath, request.ConflictResolution);
            if (existingFileResult != null)
            {
                logger.LogInformation("Using existing downloaded file");
                // The with expression keeps the reused file's status and size but replaces its
                // zero timings with the real elapsed times.
                return (existingFileResult with
                {
                    HeadersResolutionTime = headersResolutionTime,
                    DownloadTime = stopwatch.Elapsed
                });
            }

            // Apply resolver if needed (Skip/Rename)
            filePath = ResolveFilePath(filePath, request.ConflictResolution, request.MaxUniqueFileAttempts);

            long bytesRead;
            // File.Create truncates any file at the path, and the using block closes the stream
            // before the checksum reads the file back.
            using (var outputStream = fileSystemHelper.FileSystem.File.Create(filePath))
            {
                // The copy is bounded by the configured buffer size and per-read timeout, combined
                // with the caller's token.
                bytesRead = await streamWrapper.CopyToLinkedCancellationAsync(response, outputStream,
                    _options.MaxBufferSizeInKB,
                    _options.StreamReadTimeOutInSec,
                    request.Token).ConfigureAwait(false);
                await outputStream.FlushAsync(request.Token).ConfigureAwait(false);
            }

            // Runs with throwing enabled, so a hashing error lands in the catch below and reports
            // Failed. A mismatch deletes the file and reports ChecksumFailed.
            var checksumValid = await ValidateChecksum(request, filePath).ConfigureAwait(false);

            return new DownloadResponse
            {
                Status = checksumValid ? DownloadStatus.Success : DownloadStatus.ChecksumFailed,
                ContentLength = bytesRead,
                FilePath = filePath,
                ErrorMessage = checksumValid ? null : "Checksum validation failed",
                HeadersResolutionTime = headersResolutionTime,
                DownloadTime = stopwatch.Elapsed
            };
        }
        catch (Exception e)
        {
            logger.LogError(e, "Download failed");

            var (downloadStatus, errorMessage) = GetDownloadErrorInfo(e);

            return new DownloadResponse
            {
                Status = downloadStatus,
                ErrorMessage = errorMessage,
                HeadersResolutionTime = headersResolutionTime,
                DownloadTime = stopwatch.Elapsed,
            };
        }
    }

    /// <summary>
    /// Returns a finished response only when Skip finds the existing file valid; null means the
    /// caller should download. Fail throws, which Download turns into a Failed status carrying the
    /// message below.
    /// </summary>
    private async Task<DownloadResponse?> HandleExistingFile(DownloadRequest request, string filePath,
        FileConflictResolution conflictResolution)
    {
        if (!fileSystemHelper.FileSystem.File.Exists(filePath))
        {
            return null; // File doesn't exist
        }

        logger.LogInformation("File {FilePath} Already Exists, Applying Strategy {Stat}", filePath,
            conflictResolution);

        switch (conflictResolution)
        {
            case FileConflictResolution.Fail:
                throw new InvalidOperationException($"File already exists: {filePath}");
            case FileConflictResolution.Skip:
                // On a mismatch, ValidateChecksum deletes the file. Hashing errors are swallowed
                // here and the file is kept. With no expected checksum, any existing file counts
                // as valid.
                if (await ValidateChecksum(request, filePath, false))
                {
                    return new DownloadResponse
                    {
                        Status = DownloadStatus.Success,
                        FilePath = filePath,
                        ContentLength = fileSystemHelper.TryGetFileSize(filePath) ?? 0,
                        HeadersResolutionTime = TimeSpan.Zero,
                        DownloadTime = TimeSpan.Zero
                    };
                }

                // File corrupted, delete and re-download
                break;
            case FileConflictResolution.Overwrite:
                // Delete existing file
                fileSystemHelper.TryDelete(filePath);
                break;
            case FileConflictResolution.Rename:
                // Will apply resolver later
                break;
        }

        return null;
    }

    /// <summary>
    /// Called for every download, not only when a file already existed.
    /// </summary>
    private string ResolveFilePath(string originalPath, FileConflictResolution conflictResolution, int maxAttempts)
    {
        switch (conflictResolution)
        {
            case FileConflictResolution.Skip or FileConflictResolution.Rename:
                {
                    return fileSystemHelper.GenerateUniqueFilePath(originalPath, maxAttempts);
                }
            default:
                return originalPath;
        }
    }

    /// <summary>
    /// Returns true without hashing when no checksum is expected. The comparison ignores case, so
    /// "AB12" matches "ab12".
    /// </summary>
    private async Task<bool> ValidateChecksum(DownloadRequest request, string downloadedPath,
        bool throwErrorOnFailure = true)
    {
        if (string.IsNullOrEmpty(request.ExpectedCheckSum))
            return true;

        try
        {
            var hashWrapper = cryptoHashWrapperFactory.Create(request.ChecksumAlgo);
            var calculatedChecksum =
                await hashWrapper.ComputeFileHash(downloadedPath, request.Token);

            if (!string.Equals(calculatedChecksum, request.ExpectedCheckSum, StringComparison.OrdinalIgnoreCase))
            {
                logger.LogError(
                    "Checksum validation failed for {FilePath}: Expected={Expected}, Calculated={Calculated}",
                    downloadedPath, request.ExpectedCheckSum, calculatedChecksum);

                // Delete corrupted file
                fileSystemHelper.TryDelete(downloadedPath);

                return false;
            }
        }
        catch (Exception)
        {
            // A mismatch is not an exception, so this flag only governs errors from creating the
            // hasher or reading the file.
            if (throwErrorOnFailure)
            {
                throw;
            }

            return false;
        }

        return true;
    }

    private string GetFilePath(DownloadRequest request, HttpContentHeaders headers)
    {
        // An explicit request name wins over the header; Content-Disposition is read only when
        // FileName is null.
        var headerFileName = request.FileName ?? GetFileNameFromContentDisposition(headers);
        var sanitizedFileName = fileSystemHelper.SanitizeFileName(headerFileName) ??
                                throw new InvalidOperationException("Sanitized file name was not valid");

        var filePath = fileSystemHelper.FileSystem.Path.Combine(request.DestinationPath, sanitizedFileName);

        // Path.Combine returns the second argument unchanged when it is rooted, so this check is
        // what keeps the result inside DestinationPath.
        if (!fileSystemHelper.IsPathUnderDestination(request.DestinationPath, filePath))
        {
            throw new InvalidOperationException("Resolved file path is outside the destination directory");
        }

        return filePath;
    }

    private string GetFileNameFromContentDisposition(HttpContentHeaders headers)
    {
        // One exception instance serves both a missing header and a header without a file name, so
        // both yield the same message.
        var errorMessage = new InvalidOperationException("Content-Disposition header is required");

        var cdHeader = downloadUtilities.ContentDispositionParser.GetContentDispositionHeader(headers) ??
                       throw errorMessage;

        return downloadUtilities.ContentDispositionParser.ExtractFileName(cdHeader) ?? throw errorMessage;
    }

    private static (DownloadStatus downloadStatus, string errorMessage) GetDownloadErrorInfo(Exception ex)
    {
        // TaskCanceledException is matched before the general case, so cancellation and HttpClient
        // timeouts (which surface as TaskCanceledException) report Cancelled. StatusCode is null
        // for failures with no HTTP response, which leaves the code in the message blank.
        return ex switch
        {
            TaskCanceledException => (DownloadStatus.Cancelled, "Download was cancelled"),
            HttpRequestException httpEx => (DownloadStatus.Failed,
                $"Download Request Failed With Status Code: {httpEx.StatusCode}"),
            _ => (DownloadStatus.Failed, ex.Message)
        };
    }
}
