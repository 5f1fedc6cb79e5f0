/*
 * Settings common to every sink; derived classes override the virtual members to give each sink
 * its own defaults.
 */
using Quanero.Logger.Contracts.Constants;

namespace Quanero.Logger.Contracts.Config;

public class BaseLoggerOptions
{
    public virtual bool IsEnabled { get; set; } = true;
    public int MaxEvents { get; set; } = LoggerDefaults.MaxEventsCount;
    public double WindowTimeHrs { get; set; } = LoggerDefaults.WindowTimeHrs;
    /// <summary>
    /// Empty here; each derived options class shown replaces it with a level name.
    /// </summary>
    public virtual string LogLevel { get; set; } = string.Empty;
    public virtual bool EnableRateLimiting { get; set; }
}
