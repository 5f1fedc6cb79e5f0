namespace Quanero.Sharable.Common.DataModal.Configurations.SyncService;

/// <summary>
/// "SyncService" section: whether the background sync service runs.
/// </summary>
public class SyncServiceConfigOptions
{
    public bool IsEnabled { get; set; } = true;
}
