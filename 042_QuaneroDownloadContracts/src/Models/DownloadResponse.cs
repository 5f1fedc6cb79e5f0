/*
 * Holds a download's outcome, file path, size, error text and timings, and formats them as one
 * performance log line.
 */
using Quanero.Download.Contracts.Enums;

namespace Quanero.Download.Contracts.Models;

public record DownloadResponse
{
    public required DownloadStatus Status { get; init; }

    public string? FilePath { get; init; }

    public long ContentLength { get; init; }

    public string? ErrorMessage { get; init; }

    public TimeSpan HeadersResolutionTime { get; init; }

    public TimeSpan DownloadTime { get; init; }
}

public static class DownloadResponseExtensions
{
    public static string ToPerformanceLogString(this DownloadResponse response)
    {
        // The size is shown only when ContentLength is positive, so a length of 0 or below leaves
        // out the whole FileSize part.
        var sizePart = response.ContentLength > 0
            ? $", FileSize: {
                Shareable.Core.Extensions.NumericExtensions.ToFileSizeString(response.ContentLength)
            }"
            : string.Empty;

        return
            $"Status: {response.Status}, HeadersResolutionTime: {response.HeadersResolutionTime}, DownloadTime: {response.DownloadTime}{sizePart}";
    }
}
