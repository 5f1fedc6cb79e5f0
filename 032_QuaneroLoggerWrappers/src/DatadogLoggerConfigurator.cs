using Quanero.Logger.Contracts.Config;
using Quanero.Logger.Contracts;
using Quanero.Logger.Core;
using Quanero.Shareable.Contracts.Interfaces;
using Serilog;
using Serilog.Core;

namespace Quanero.Logger.Wrappers;

/// <summary>
/// Configures Serilog logging to send logs to Datadog, supporting rate limiting and custom log level
/// filtering based on provided options.
/// </summary>
/// <remarks>DatadogLoggerConfigurator enables integration of Serilog with Datadog, allowing log events to be
/// forwarded to Datadog with optional log rate limiting and customizable log level filtering. This class
/// centralizes configuration logic for Datadog logging, making it easier to manage consistent logging behavior across
/// an application.</remarks>
public class DatadogLoggerConfigurator: ILoggerConfigurator<DatadogLoggerOptions>
{
    #region Private Members
    private readonly ISystemClock _systemClock;
    private readonly ILogContext _logContext;
    
    private ILogEventFilter _logRateLimiterFilter;
    #endregion
    
    /// <summary>
    /// Initializes a new instance of the DatadogLoggerConfigurator class using the specified log context and system
    /// clock.
    /// </summary>
    /// <param name="logContext">The log context that provides information about the current execution environment and logging scope. Cannot be
    /// null.</param>
    /// <param name="systemClock">The system clock used to obtain the current time for log operations. Cannot be null.</param>
    public DatadogLoggerConfigurator(ILogContext logContext, ISystemClock systemClock)
    {
        _systemClock = systemClock;
        _logContext = logContext;
    }
    
    /// <summary>
    /// Configures the specified LoggerConfiguration to send log events to Datadog using the provided Datadog logger
    /// options.
    /// </summary>
    /// <remarks>Only log events meeting the minimum level specified in configOpts.LogLevel are sent to
    /// Datadog. This method is typically used to configure logging infrastructure at application startup.</remarks>
    /// <param name="loggerConfiguration">The LoggerConfiguration instance to be updated with Datadog logging configuration.</param>
    /// <param name="configOpts">The options that specify how logs are sent to Datadog, including the API key, source, service name, URL, and
    /// minimum log level.</param>
    public void Configure(LoggerConfiguration loggerConfiguration, DatadogLoggerOptions configOpts)
    {
        // The filter is created on the first call with that call's options and reused on later
        // calls. It is built even when rate limiting is off.
        _logRateLimiterFilter ??= new LogRateLimiterFilter(_systemClock, configOpts);

        if (configOpts.EnableRateLimiting)
        {
            // The filter limits only this sink. It runs before the sink's minimum level is
            // checked, so it also sees events below that level.
            loggerConfiguration.Filter.With(_logRateLimiterFilter);
        }

        // Tags are computed once here, so they hold the context values at configuration time. The
        // settable user fields of the context are not part of them. Events below the configured
        // level are dropped by the sink itself.
        loggerConfiguration.WriteTo.DatadogLogs(
            configOpts.ApiKey,
            source: configOpts.Source,
            service: configOpts.Service,
            url: configOpts.Url,
            tags: GetTags(),
            restrictedToMinimumLevel: LoggerHelper.GetLogLevel(configOpts.LogLevel));
    }
    
    /// <summary>
    /// Constructs an array of tag strings representing environment, device, platform, version, OS, and CPU architecture
    /// details for logging or tracking purposes.
    /// </summary>
    /// <returns>An array of strings containing key-value pairs for each tag, such as environment, device ID, platform, version, OS version, and CPU architecture.</returns>
    private string[] GetTags()
    {
        // Each tag is "key:value" built from the value's string form, so a BuildVersion of 2.4.1
        // gives "version:2.4.1".
        return [
            $"environment:{_logContext.Environment}",
            $"deviceId:{_logContext.DeviceId}",
            $"platform:{_logContext.Platform}",
            $"version:{_logContext.BuildVersion}",
            $"osVersion:{_logContext.OsVersion}",
            $"cpuArchitecture:{_logContext.CpuArchitecture}"
        ];
    }
}
