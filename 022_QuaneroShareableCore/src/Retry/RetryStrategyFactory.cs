/*
 * Validates exponential retry settings and builds an ExponentialStrategy, throwing
 * ArgumentException when any check fails.
 */
using System;
using Quanero.Shareable.Contracts.Configurations;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.Shareable.Core.Retry;

public class RetryStrategyFactory : IRetryStrategyFactory
{
    public IRetryStrategy Create(ExponentialStrategyParams config)
    {
        if (!ValidateConfig(config))
            throw new ArgumentException("Invalid configuration");

        return new ExponentialStrategy(config);
    }

    private static bool ValidateConfig(ExponentialStrategyParams config)
    {
        // Base checks run first, then Multiplier must be positive and any MaxDelay at least Delay;
        // e.g. Delay 1s with MaxDelay 500ms is rejected.
        return ValidateConfig(config as RetryStrategyParams) &&
               config.Multiplier > 0 &&
               (!config.MaxDelay.HasValue || config.MaxDelay >= config.Delay);
    }

    private static bool ValidateConfig(RetryStrategyParams config)
    {
        // At least one attempt and a strictly positive initial delay are required.
        return config.MaxAttempts > 0 && config.Delay > TimeSpan.Zero;
    }
}
