namespace Quanero.Sharable.Common.DataModal.Configurations.ConsistencyWatcher;

/// <summary>
/// "ConsistencyWatcher" section, in seconds: delay before the first check and time between checks.
/// </summary>
public class ConsistencyWatcherConfigOptions
{
    public int ConsistencyCheckDelay { get; set; } = 60;
    public int ConsistencyCheckInterval { get; set; } = 300;
}
