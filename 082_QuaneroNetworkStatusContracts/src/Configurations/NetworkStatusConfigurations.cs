namespace Quanero.NetworkStatus.Contracts.Configurations;

/// <summary>
/// Configuration settings for network status monitoring, including HTTP client options,
/// check intervals for status transitions, and state change thresholds.
/// </summary>
public class NetworkStatusConfigurations
{
    /// <summary>
    /// Gets or sets the interval, in seconds, between checks when transitioning from up to down.
    /// </summary>
    public int UpToDownCheckIntervalSeconds { get; set; } = 30;

    /// <summary>
    /// Gets or sets the interval, in seconds, between checks when transitioning from down to up.
    /// </summary>
    public int DownToUpCheckIntervalSeconds { get; set; } = 10;

    /// <summary>
    /// Gets or sets the interval, in seconds, between checks during the transition phase before confirmation is reached.
    /// </summary>
    public int TransitionCheckIntervalInSeconds { get; set; } = 10;

    /// <summary>
    /// Gets or sets the number of consecutive failures required to confirm a transition to the down state.
    /// </summary>
    public int DownConfirmCount { get; set; } = 2;

    /// <summary>
    /// Gets or sets the number of consecutive successes required to confirm a transition to the up state.
    /// </summary>
    public int UpConfirmCount { get; set; } = 2;

    /// <summary>
    /// Gets or sets the name of the HTTP client to use for network status checks. This allows for configuration of the HTTP client used by the monitor, including options such as timeouts, headers, and certificate validation.
    /// </summary>
    public string HttpClientName { get; set; } = "NetworkStatus";

    /// <summary>
    /// Enable or disable network status monitoring. When set to false, the monitor will not perform any network checks and will remain in the unknown state.
    /// </summary>
    public bool Enable { get; set; } = true;
}
