/*
 * Tunable settings for the font storage flow, grouped by source behavior, performance and storage,
 * each with a default value.
 */
using Quanero.Database.Contracts.Requests;

namespace Quanero.FontStorage.Contracts.Config;

public class FontStorageFlowConfig
{
    // source behavior
    public int MaxBlankMsgCountToStopStream { get; set; } = 2;
    public int TimeToWaitAfterLastBlankMsgMilliseconds { get; set; } = 1000;
    public int SourceBatchSize { get; set; } = 100;

    // performance
    public int UrlFetchParallelism { get; set; } = 5;

    // storage
    public string FontDownloadFolder { get; set; } = "fonts";

    /// <summary>
    /// Defaults to page 1 with 100 items per page; each config instance gets its own pagination
    /// object.
    /// </summary>
    public PaginationInput PaginationInput { get; set; } =
        new() { Page = 1, PageSize = 100 };

    public int MaxUserFontListPages { get; set; } = 10;
    
    public int CacheRefreshIntervalHours { get; set; } = 12;
}
