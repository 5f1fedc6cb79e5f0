namespace Quanero.Sharable.Common.DataModal.Configurations.ServiceRestart;

/// <summary>
/// "NotificationRetry" section: restart attempts and the delay, in milliseconds, before the first
/// one (grown per attempt by an incremental strategy).
/// </summary>
public class RestartConfigOptions
{
    public int MaxRetryCount { get; set; } = 5;
    public int InitialDelayInMs { get; set; } = 1000;
}
