using System;
using Quanero.Shareable.Contracts.Configurations;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.Shareable.Core.Retry;

/// <summary>
/// The delay grows geometrically per attempt, with optional jitter, and is capped by MaxDelay.
/// </summary>
public class ExponentialStrategy : IRetryStrategy
{
    private ExponentialStrategyParams _config;

    public ExponentialStrategy(ExponentialStrategyParams config)
    {
        _config = config;
    }

    public int MaxAttempts => _config.MaxAttempts;

    public TimeSpan GetDelay(int attempt)
    {
        if (attempt <= 0)
        {
            throw new ArgumentOutOfRangeException(nameof(attempt),
                "Attempt must be greater than zero.");
        }

        // Attempt is 1-based. e.g. Delay 200ms and Multiplier 2 give 200ms, 400ms and 800ms for
        // attempts 1 to 3.
        double delay = _config.Delay.TotalMilliseconds * Math.Pow(_config.Multiplier, attempt - 1);

        if (_config.UseJitter)
            delay = ApplyJitter(delay);

        // The cap is applied after jitter, so the result never exceeds MaxDelay; with no MaxDelay
        // there is no cap. e.g. MaxDelay 500ms turns 800ms into 500ms.
        return TimeSpan.FromMilliseconds(Math.Min(delay, _config.MaxDelay?.TotalMilliseconds ?? double.MaxValue));
    }

    /// <summary>
    /// Applies random jitter, up to 25% of the delay (both ways).
    ///  e.g. 1000ms with add 250, minus 250, randomly
    ///   between ±250ms => delay becomes anywhere from ~750ms to ~1250ms.
    /// </summary>
    private static double ApplyJitter(double delayMs)
    {
        double maxJitter = delayMs * 0.25; // +/‑25%
        double jitter = (Random.Shared.NextDouble() * 2 - 1) * maxJitter;
        double result = delayMs + jitter;
        return Math.Max(0, result); // ensure non-negative
    }
}
