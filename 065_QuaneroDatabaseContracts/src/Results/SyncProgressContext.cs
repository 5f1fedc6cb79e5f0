namespace Quanero.Database.Contracts.Results;

/// <summary>
/// Counts a sync progress snapshot is computed from.
/// </summary>
public record SyncProgressContext(
    int totalNumberOfAssetsToSync,
    int leftNumberOfAssetsToSync,
    int syncedAssetsCount,
    int fontActivationRequestsCount,
    int failedActivatedFontsCount)
{
    /// <summary>
    /// Values are stored as given. Nothing checks that they are non-negative or that left plus
    /// synced equals total.
    /// </summary>
    public int TotalNumberOfAssetsToSync { get; } = totalNumberOfAssetsToSync;
    public int LeftNumberOfAssetsToSync { get; } = leftNumberOfAssetsToSync;
    public int SyncedAssetsCount { get; } = syncedAssetsCount;
    public int FontActivationRequestsCount { get; } = fontActivationRequestsCount;
    public int FailedActivatedFontsCount { get; } = failedActivatedFontsCount;
}
