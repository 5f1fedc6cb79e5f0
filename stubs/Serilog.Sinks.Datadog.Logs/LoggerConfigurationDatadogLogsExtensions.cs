// Replaces the configuration extension of the unserved NuGet package Serilog.Sinks.Datadog.Logs:
// WriteTo.DatadogLogs(...) adds the HTTP sink, batched by Serilog.
using Serilog.Configuration;
using Serilog.Events;
using Serilog.Sinks.Datadog.Logs;

namespace Serilog;

public static class LoggerConfigurationDatadogLogsExtensions
{
    public static LoggerConfiguration DatadogLogs(
        this LoggerSinkConfiguration loggerConfiguration,
        string? apiKey,
        string? source = null,
        string? service = null,
        string[]? tags = null,
        string? url = null,
        LogEventLevel restrictedToMinimumLevel = LevelAlias.Minimum)
    {
        if (string.IsNullOrEmpty(url))
        {
            throw new ArgumentException("The Datadog logs intake url is not set.", nameof(url));
        }

        var sink = new DatadogLogsSink(apiKey, source, service, tags, url);
        return loggerConfiguration.Sink(sink, new BatchingOptions(), restrictedToMinimumLevel);
    }
}
