namespace Quanero.OfflineMode.Contracts.Config;

/// <summary>
/// Settings for offline mode. Each property keeps its default when not set: 15 days, the default
/// monitor URL and a 3000 ms debounce. The day limit is a double, so 0.5 allows 12 hours.
/// </summary>
public class OfflineModeConfig
{
    /// <summary>
    /// Maximum number of days the builder application can go unseen before being deactivated.
    /// </summary>
    public double MaxOfflineDaysBeforeDeactivation { set; get; } = 15;

    /// <summary>
    /// Monitor URL for network online/offline status monitoring.
    /// Response is HTTP status: IsSuccessStatusCode (e.g., 200) = stable online, non-success (e.g., 302) = stable offline.
    /// </summary>
    public string NetworkMonitorUrl { set; get; } = "https://www.status-monitor.example";

    /// <summary>
    /// Debounce for HTTP-probe-driven latch flips: after a flip is known to be needed, the actor waits this
    /// long with one-shot timers, re-checks the condition when the timer fires, and resets on subsequent
    /// requests in the window. Any HTTP response during the window cancels the pending debounce.
    /// </summary>
    public int HttpResponseCheckDebounceMilliSeconds { set; get; } = 3000;
}
