/*
 * Counters returned when a download stream's sink finishes; Empty gives a new all-zero instance
 * each time it is read.
 */
namespace Quanero.FontDownload.Contracts.Models;

public class FontDownloadStreamSinkDetails
{
    public int ProcessedFontsCount { get; set; }
    public int SuccessfulDownloadsCount { get; set; }
    public int FailedDownloadsCount { get; set; }
    public static FontDownloadStreamSinkDetails Empty => new() { };
}
