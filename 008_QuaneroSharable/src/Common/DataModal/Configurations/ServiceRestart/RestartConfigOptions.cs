namespace Quanero.Sharable.Common.DataModal.Configurations.ServiceRestart;

/// <summary>
/// "NotificationRetry" section: launch attempts, the delay in milliseconds before a retry (grown per
/// attempt by the strategy), and how long a launched process must keep running to count as started.
/// </summary>
public class RestartConfigOptions
{
    public int MaxRetryCount { get; set; } = 5;
    public int InitialDelayInMs { get; set; } = 1000;
    public int StableRunDurationInMs { get; set; } = 5000;
    public int MinimumTimeToCheckStabilityInMs { get; set; } = 500;
}
