namespace Quanero.Shareable.Contracts.Configurations;

/// <summary>
/// Inherits the required MaxAttempts and Delay, so every initializer must set both.
/// </summary>
public class ExponentialStrategyParams : RetryStrategyParams
{
    // Max backoff delay to cap growth (null = no cap)
    public TimeSpan? MaxDelay { get; init; }

    // Multiplier for each retry (e.g., 2 = double each time)
    public double Multiplier { get; init; } = 2.0;

    // Add jitter (random variation) to avoid thundering herd
    // Distributed retries by introducing randomized delay.
    public bool UseJitter { get; init; } = true;
}
