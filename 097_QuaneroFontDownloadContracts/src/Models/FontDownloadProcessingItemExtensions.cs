/*
 * Helpers for processing items: one sets the completed status and time, the other builds a
 * one-line log summary.
 */
using System;
using Quanero.Database.Contracts.Enums;
using Quanero.Download.Contracts.Models;

namespace Quanero.FontDownload.Contracts.Models;

public static class FontDownloadProcessingItemExtensions
{
    public static void MarkCompleted(this FontDownloadProcessingItem item)
    {
        item.Status = RequestStatus.Completed;
        // Uses UTC, matching the UtcNow default that ToLogString uses when it measures items that
        // are not yet finished.
        item.CompletedAt = DateTime.UtcNow;
    }

    public static string ToLogString(this FontDownloadProcessingItem item, DateTime? now = null)
    {
        now ??= DateTime.UtcNow;
        var downloadLogString = item.DownloadResponse?.ToPerformanceLogString() ?? "N/A";
        // Time since the batch was created: a batch created at t and completed at t+5 s gives
        // 00:00:05, while an item that is not completed is measured up to now.
        var timeTaken = (item.CompletedAt ?? now.Value) - item.BatchCreatedAt;
        return
            $"Md5: {item.Request.FontMd5}, Error: {item.ErrorCode}, ErrorMessage: {item.ErrorMessage}, FileName: {item.FileName}, BatchId: {item.BatchId}, Download: [{downloadLogString}], SignedUrlFetchTime: {item.SignedUrlFetchTimeTaken} TimeTaken: {timeTaken}";
    }
}
