/*
 * Tuning settings for the font download stream, each with a default: when an idle stream stops,
 * batch sizes and timeouts, download parallelism, and how often completed requests are cleaned up
 * and how long they are kept.
 */
namespace Quanero.FontDownload.Contracts.Config;

public class FontDownloadFlowConfig
{
    public int MaxBlankMsgCountToStopStream { get; set; } = 3;
    public int MaxRecordsToProcessPerBatch { get; set; } = 100;
    public int TimeToWaitAfterLastBlankMsgMilliseconds { get; set; } = 1000;
    public int DownloadBatchSize { get; set; } = 10;
    public int DownloadBatchTimeoutMilliSeconds { get; set; } = 300;
    public int DownloadParallelism { get; set; } = 30;

    public int CompletedRequestCleanupIntervalHours { get; set; } = 12;
    public int CompletedRequestRetentionDays { get; set; } = 1;
}
