/*
 * Console sink settings: a message template, a default level of Debug, and rate limiting off by
 * default.
 */
using Quanero.Logger.Contracts.Constants;

namespace Quanero.Logger.Contracts.Config;

public class ConsoleLoggerOptions : BaseLoggerOptions
{
    public string MessageTemplate { get; set; } = LoggerDefaults.MessageTemplate;
    public override string LogLevel { get; set; } = LoggerDefaults.ConsoleLogLevel;
    public override bool EnableRateLimiting { get; set; } = LoggerDefaults.EnableConsoleLoggerRateLimiting;
}
