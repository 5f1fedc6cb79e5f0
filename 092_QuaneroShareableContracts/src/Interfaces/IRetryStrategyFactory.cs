/*
 * Declares building a retry strategy from exponential backoff parameters.
 */
using Quanero.Shareable.Contracts.Configurations;

namespace Quanero.Shareable.Contracts.Interfaces;

public interface IRetryStrategyFactory
{
    IRetryStrategy Create(ExponentialStrategyParams config);
}
