/*
 * Holds one cool-down period for a queue, 500 milliseconds by default.
 */
namespace Quanero.Shareable.Contracts.Configurations;

public class CoolDownQueueConfig
{
    public TimeSpan CoolDownPeriod { get; set; } = TimeSpan.FromMilliseconds(value: 500);
}
