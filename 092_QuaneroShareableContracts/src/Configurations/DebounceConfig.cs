/*
 * Debounce settings with defaults: a two-second delay and a maximum count of 100.
 */
namespace Quanero.Shareable.Contracts.Configurations;

public class DebounceConfig
{
    public int MaxDebounceCount { get; set; } = 100;

    public TimeSpan Delay { get; set; } = TimeSpan.FromSeconds(value: 2);
}
