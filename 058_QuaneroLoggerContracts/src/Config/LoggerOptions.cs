/*
 * Holds the settings for the file, Datadog and console sinks, each of which may be null.
 */
namespace Quanero.Logger.Contracts.Config;

public class LoggerOptions
{
    public FileLoggerOptions? File { get; set; }
    public DatadogLoggerOptions? DataDog { get; set; }
    public ConsoleLoggerOptions? Console { get; set; }
}
