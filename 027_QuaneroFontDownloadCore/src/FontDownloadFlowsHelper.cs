/*
 * Runs the per-batch stages of font downloading on FontDownloadProcessingItem objects, changing
 * them in place. FetchSignedUrls gives each item a signed URL, PerformDownload downloads one item
 * into its request's folder, and UpdateDatabaseBatchAsync writes a batch's outcome back through
 * the CRUD database actor. A failure in an earlier stage is carried forward: an item that got an
 * ErrorCode while its URL was fetched is only marked completed by PerformDownload, and it is still
 * written to the database with that code. Every path through PerformDownload ends in
 * MarkCompleted.
 */
using System.Diagnostics;
using Akka.Actor;
using Microsoft.Extensions.Logging;
using Quanero.Database.Contracts.ActorMessages;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.Download.Contracts.Enums;
using Quanero.Download.Contracts.Interfaces;
using Quanero.Download.Contracts.Models;
using Quanero.FontDownload.Contracts.Interfaces;
using Quanero.FontDownload.Contracts.Models;
using Quanero.GraphQLClient.Contracts.Models;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Core.Extensions;

namespace Quanero.FontDownload.Core
{
    /// <summary>
    /// Helper class for font download flow operations.
    /// </summary>
    public class FontDownloadFlowsHelper : IFontDownloadFlowsHelper
    {
        // ReSharper disable once ConvertToPrimaryConstructor
        public FontDownloadFlowsHelper(
            IFontDownloadHelper fontDownloadHelper,
            IAssetDownload assetDownload,
            IFileSystemHelper fileSystemHelper,
            IActorDependencyResolver actorDependencyResolver,
            IActionActorWrapper actionActorWrapper)
        {
            _fontDownloadHelper = fontDownloadHelper;
            _assetDownload = assetDownload;
            _fileSystemHelper = fileSystemHelper;
            _actorDependencyResolver = actorDependencyResolver;
            _actionActorWrapper = actionActorWrapper;
        }

        private readonly IFontDownloadHelper _fontDownloadHelper;
        private readonly IAssetDownload _assetDownload;
        private readonly IFileSystemHelper _fileSystemHelper;
        private readonly IActorDependencyResolver _actorDependencyResolver;
        private readonly IActionActorWrapper _actionActorWrapper;

        /// <inheritdoc />
        public async Task<IEnumerable<FontDownloadProcessingItem>> FetchSignedUrls(
            IEnumerable<FontDownloadProcessingItem> items)
        {
            // One stopwatch covers all groups, so each item is stamped with the time until the
            // slowest group's fetch finished, not the time its own group took.
            var stopwatch = Stopwatch.StartNew();

            // Fetch signed URLs for all items in parallel across activation type groups
            var fontDownloadProcessingItems = items.ToList();
            // Items are grouped by activation type so that each group costs one signed-URL
            // request, and the groups' requests run concurrently. Activation maps to the Service
            // type and every other activation type maps to Temporary. Empty input makes no request
            // and leaves the items untouched.
            var fetchResults = await Task.WhenAll(
                fontDownloadProcessingItems
                    .GroupBy(item => item.Request.FontActivationType)
                    .ToList()
                    .Select(async group =>
                    {
                        var activationType = group.Key;
                        var groupItems = group.ToList();

                        var (urlMap, error) = await _fontDownloadHelper.GetSignedDownloadUrlAsync(
                            activationType == ActivationType.Activation
                                ? FontDownloadActivationType.Service
                                : FontDownloadActivationType.Temporary,
                            groupItems.Select(item => item.Request.FontMd5));

                        // Each group is returned together with its outcome, so results are applied
                        // only after all concurrent fetches have finished.
                        return new SignedUrlFetchResult(groupItems, urlMap, error, activationType);
                    }));

            var fetchTimeElapsed = stopwatch.Elapsed;
            foreach (var result in fetchResults)
            {
                foreach (var item in result.GroupItems)
                {
                    item.SignedUrlFetchTimeTaken = fetchTimeElapsed;

                    // A failed fetch fails every item in its group with the same message. Other
                    // groups are not affected.
                    if (result.Error != null)
                    {
                        item.MarkCompleted();
                        item.ErrorCode = FontDownloadRequestErrorCode.SignedUrlFetchFailed;
                        item.ErrorMessage =
                            $"Failed to fetch signed download URL for activation type {result.ActivationType}: {result.Error.Message}";
                    }
                    else
                    {
                        // An MD5 missing from the returned map gives null, which fails only that
                        // item, as SignedUrlNotFound.
                        var downloadUrl = result.UrlMap.GetValueOrDefault(item.Request.FontMd5);
                        if (string.IsNullOrEmpty(downloadUrl))
                        {
                            item.MarkCompleted();
                            item.ErrorCode = FontDownloadRequestErrorCode.SignedUrlNotFound;
                            item.ErrorMessage =
                                $"Signed download URL not found for MD5 {item.Request.FontMd5} with activation type {result.ActivationType}";
                        }
                        else
                        {
                            item.DownloadUrl = downloadUrl;
                        }
                    }
                }
            }

            // The input sequence is returned as it is. The results live on the item objects that
            // were changed above.
            return items;
        }

        /// <inheritdoc />
        public async Task<FontDownloadProcessingItem> PerformDownload(
            FontDownloadProcessingItem item,
            CancellationToken cancellationToken)
        {
            // Items that already failed in the URL stage, or that have no URL, are closed without
            // a download. They still reach the database update with their existing error.
            if (item.ErrorCode != FontDownloadRequestErrorCode.None || string.IsNullOrEmpty(item.DownloadUrl))
            {
                item.MarkCompleted();
                return item;
            }

            // Add the MD5 before the file extension to avoid conflicts and help with identification
            item.FileName = _fileSystemHelper.AddBeforeExtension(GetFileName(item), item.Md5, "-");

            // Validate file name
            if (string.IsNullOrEmpty(item.FileName))
            {
                // An empty name stops the item before any network call, and the error code makes
                // the sink count it as a failed download.
                item.ErrorCode = FontDownloadRequestErrorCode.InvalidFileName;
                item.ErrorMessage = "Failed to extract file name from download URL or no file name was provided";
                item.MarkCompleted();
                return item;
            }

            // The request's MD5 is passed as the expected checksum, and a file already at the
            // destination is to be overwritten rather than kept.
            var downloadRequest = new DownloadRequest
            {
                DownloadUrl = item.DownloadUrl,
                DestinationPath = item.Request.FontDownloadFolder, // No additional subdirectory needed
                FileName = item.FileName,
                ConflictResolution = FileConflictResolution.Overwrite, // Overwrite by default
                ExpectedCheckSum = item.Request.FontMd5, // Pass MD5 for validation
                Token = cancellationToken, // Pass cancellation token for graceful cancellation
                ClientName = GetDownloadClientName(item.Request.Lane), // Select HttpClient based on lane priority
            };

            var downloadResult = await _assetDownload.Download(downloadRequest);

            item.DownloadResponse = downloadResult;

            // Any status other than Completed counts as a failure and carries the downloader's own
            // error message. The full result stays on DownloadResponse either way.
            if (downloadResult.Status != DownloadStatus.Completed)
            {
                item.ErrorCode = FontDownloadRequestErrorCode.DownloadFailed;
                item.ErrorMessage = downloadResult.ErrorMessage;
                item.MarkCompleted();
                return item;
            }

            // Only a successful download gets a FilePath.
            item.FilePath = downloadResult.FilePath;
            item.MarkCompleted();
            return item;
        }

        /// <inheritdoc />
        public async Task<IEnumerable<FontDownloadProcessingItem>> UpdateDatabaseBatchAsync(
            IEnumerable<FontDownloadProcessingItem> items)
        {
            // The whole batch goes to the database in one bulk update message. dbRequests is a
            // lazy projection, so items are converted only when Entities is enumerated. The
            // response is awaited but not read, and the items are passed on unchanged to the next
            // stage.
            var crudActor = _actorDependencyResolver.GetRequiredActor(ActorRegistry.CrudDbActor);

            // Convert to database format
            var dbRequests = items.Select(CreateFontDownloadRequest);

            // Create a single bulk message
            var bulkMessage = new BulkUpdateEntityMessage<FontDownloadRequest>
            {
                DbId = DbId.UnifiedDb,
                Entities = dbRequests,
            };

            // Send single bulk message instead of multiple individual messages
            await _actionActorWrapper.AskActor<BulkUpdateEntityResponse<FontDownloadRequest>>(crudActor, bulkMessage);

            return items;
        }

        /// <summary>
        /// Selects the name of the HTTP client to use for the given download lane.
        /// </summary>
        /// <param name="lane">The download lane of the request.</param>
        /// <returns>The HTTP client name.</returns>
        private static string GetDownloadClientName(DownloadLane lane)
        {
            // Interactive requests use the Download-Interactive client. Bulk and any unlisted lane
            // fall back to Download-Bulk.
            return lane switch
            {
                DownloadLane.Interactive => "Download-Interactive",
                DownloadLane.Bulk => "Download-Bulk",
                _ => "Download-Bulk",
            };
        }

        /// <summary>
        /// Helper method to create a database FontDownloadRequest from a processing item.
        /// </summary>
        /// <param name="item">The processing item to convert.</param>
        /// <returns>A database FontDownloadRequest.</returns>
        private static FontDownloadRequest CreateFontDownloadRequest(FontDownloadProcessingItem item)
        {
            // Copies the stored request's fields and overlays the processing outcome: the status,
            // the error, and the batch ID and time set when the source fetched the batch. It also
            // adds the completion time, which falls back to the current UTC time when the item has
            // none.
            return new FontDownloadRequest(
                item.Request.Id,
                item.Request.FontMd5,
                item.Request.FontDownloadFolder,
                item.Request.FileName,
                item.Request.Priority,
                item.Status,
                item.Request.CreatedAt,
                item.ErrorCode,
                item.ErrorMessage,
                item.Request.FontActivationType,
                item.Request.RequestId,
                item.BatchId,
                item.BatchCreatedAt,
                item.CompletedAt ?? DateTime.UtcNow, // Used in Query at Db side
                item.Request.Lane
            );
        }

        /// <summary>
        /// Gets the file name from the download URL or the existing file name in the font request.
        /// </summary>
        /// <param name="item">The FontDownloadProcessingItem containing the download URL and request details.</param>
        /// <returns>The name of the file to be downloaded, or null if it cannot be determined.</returns>
        private string GetFileName(FontDownloadProcessingItem item)
        {
            // A file name on the request takes precedence. Otherwise the name is parsed from the
            // signed URL, and a null URL is passed as an empty string, which
            // GetFileNameFromDownloadUrl turns into null. Whatever name is found is sanitized, and
            // null is returned when neither source yields one.
            var fileName = string.IsNullOrEmpty(item.Request.FileName)
                ? _fontDownloadHelper.GetFileNameFromDownloadUrl(item.DownloadUrl ?? string.Empty)
                : item.Request.FileName;

            return !string.IsNullOrEmpty(fileName) ? _fileSystemHelper.SanitizeFileName(fileName) : null;
        }

        /// <summary>
        /// Pairs one activation-type group with its URL map and any fetch error. A non-null Error
        /// fails every item in GroupItems, whatever UrlMap holds.
        /// </summary>
        private sealed record SignedUrlFetchResult(
            List<FontDownloadProcessingItem> GroupItems,
            Dictionary<string, string> UrlMap,
            Exception? Error,
            ActivationType ActivationType);
    }
}
