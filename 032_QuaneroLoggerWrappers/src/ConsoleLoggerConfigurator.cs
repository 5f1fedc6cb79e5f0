using System.Globalization;
using Quanero.Logger.Contracts.Config;
using Quanero.Logger.Contracts;
using Quanero.Logger.Core;
using Quanero.Shareable.Contracts.Interfaces;
using Serilog;
using Serilog.Core;

namespace Quanero.Logger.Wrappers;

/// <summary>
/// Provides configuration for Serilog console logging based on the specified console logger options.
/// </summary>
/// <remarks>This class enables fine-grained control over console log output, including parsing custom message
/// templates and adjusting log levels. It can be used to fine-tune diagnostic output for development or to direct logs
/// to the console in production environments.</remarks>
public class ConsoleLoggerConfigurator: ILoggerConfigurator<ConsoleLoggerOptions>
{
    #region Private Members
    private readonly ISystemClock _systemClock;
    
    private ILogEventFilter _logRateLimiterFilter;
    #endregion

    /// <summary>
    /// Initializes a new instance of the ConsoleLoggerConfigurator class using the specified system clock.
    /// </summary>
    /// <param name="systemClock">The system clock used to provide time-related information for log entries. Cannot be null.</param>
    public ConsoleLoggerConfigurator(ISystemClock systemClock)
    {
        _systemClock = systemClock;
    }

    /// <summary>
    /// Configures the specified LoggerConfiguration to write log events to the console sink according to the
    /// provided console logger options.
    /// </summary>
    /// <remarks>This overload allows applying advanced console logger settings, such as message template,
    /// log level, and output formatting, via the configOpts parameter. This method should be called before creating
    /// the logger instance.</remarks>
    /// <param name="loggerConfiguration">The LoggerConfiguration to be updated with console sink configuration. This parameter is modified in place.</param>
    /// <param name="configOpts">The options that control how log messages are formatted, filtered, and output to the console. Specifies the log level,
    /// message template, and other console logger behaviors.</param>
    public void Configure(LoggerConfiguration loggerConfiguration, ConsoleLoggerOptions configOpts)
    {
        // The filter is created on the first call with that call's options and reused afterwards,
        // so later calls keep the first options' limits. It is built even when rate limiting is
        // off.
        _logRateLimiterFilter ??= new LogRateLimiterFilter(_systemClock, configOpts);

        if (configOpts.EnableRateLimiting)
        {
            // The filter is added to this sink's sub-logger only, so events it drops still reach
            // the other sinks. It runs before the sink's minimum level is checked, so it also sees
            // events that the console will discard.
            loggerConfiguration.Filter.With(_logRateLimiterFilter);
        }

        // Invariant culture renders numbers and dates the same on every machine, whatever its
        // regional settings.
        loggerConfiguration.WriteTo.Console(LoggerHelper.GetLogLevel(configOpts.LogLevel), configOpts.MessageTemplate,
            CultureInfo.InvariantCulture);
    }
}
