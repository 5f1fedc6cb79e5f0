/*
 * Datadog sink settings: connection and tagging values that stay null until configured, plus a
 * default level of Error with rate limiting on.
 */
using Quanero.Logger.Contracts.Constants;

namespace Quanero.Logger.Contracts.Config;

public class DatadogLoggerOptions : BaseLoggerOptions
{
    public string? ApiKey { get; set; }
    public string? Source { get; set; }
    public string? Service { get; set; }
    public string? Url { get; set; }
    public override string LogLevel { get; set; } = LoggerDefaults.DataDogLogLevel;
    public override bool EnableRateLimiting { get; set; } = LoggerDefaults.EnableDataDogRateLimiting;
}
