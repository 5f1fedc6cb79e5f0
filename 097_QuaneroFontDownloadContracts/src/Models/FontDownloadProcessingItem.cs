/*
 * Mutable state for one font request as it moves through the pipeline. The request, batch id,
 * batch creation time and MD5 are set once at creation. URL, file, status, error, timing and
 * completion fields can be set as processing goes on.
 */
using System;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.Download.Contracts.Models;

namespace Quanero.FontDownload.Contracts.Models;

public sealed class FontDownloadProcessingItem
{
    // being passed around
    public required FontDownloadRequest Request { get; init; }
    public string? DownloadUrl { get; set; }
    public string? FilePath { get; set; }
    public string? FileName { get; set; }
    public required RequestStatus Status { get; set; }
    public FontDownloadRequestErrorCode ErrorCode { get; set; }
    public DownloadResponse? DownloadResponse { get; set; }
    public TimeSpan SignedUrlFetchTimeTaken { get; set; }
    public string? ErrorMessage { get; set; }

    // info
    public required string BatchId { get; init; }
    public required DateTime BatchCreatedAt { get; init; }
    public required string Md5 { get; init; }
    /// <summary>
    /// Null until the item is marked completed; until then ToLogString measures elapsed time up to
    /// the current time instead.
    /// </summary>
    public DateTime? CompletedAt { get; set; }

    /// <summary>
    /// Copies the request's status and MD5, so a new item starts in the request's current state;
    /// URL, file and error fields stay null or default until they are set.
    /// </summary>
    public static FontDownloadProcessingItem FromRequest(FontDownloadRequest request, string batchId, DateTime batchCreatedAt)
    {
        return new FontDownloadProcessingItem
        {
            Request = request,
            Status = request.Status,
            BatchId = batchId,
            BatchCreatedAt = batchCreatedAt,
            Md5 = request.FontMd5
        };
    }
}
