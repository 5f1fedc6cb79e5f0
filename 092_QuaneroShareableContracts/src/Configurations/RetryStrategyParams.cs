/*
 * Base retry settings, both required at creation; ExponentialStrategyParams extends it.
 */
namespace Quanero.Shareable.Contracts.Configurations;

public class RetryStrategyParams
{
    public required int MaxAttempts { get; init; }

    public required TimeSpan Delay { get; init; }
}
