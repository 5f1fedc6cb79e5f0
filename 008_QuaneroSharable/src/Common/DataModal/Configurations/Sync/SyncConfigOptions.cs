namespace Quanero.Sharable.Common.DataModal.Configurations.Sync;

/// <summary>
/// "Sync" section: download parallelism and grouping (seconds) and the UI refresh batch and
/// interval (milliseconds).
/// </summary>
public class SyncConfigOptions
{
    public int SourceCountToBePicked { get; set; } = 4;
    public int MaxCountToBeGrouped { get; set; } = 100;
    public int TimeToWaitInDownloadStage { get; set; } = 5;
    public int SyncBatchSizeForUI { get; set; } = 100;
    public int SyncIntervalForUI { get; set; } = 1000;
}
