using Quanero.Logger.Contracts.Config;
using Quanero.Logger.Contracts;
using Quanero.Logger.Core;
using Quanero.Shareable.Contracts.Interfaces;
using Serilog;
using Serilog.Core;
using System.Globalization;

namespace Quanero.Logger.Wrappers;

/// <summary>
/// Configures Serilog file logging by applying options for log file size, rate limiting, and file retention.
/// </summary>
/// <remarks>This class enables advanced file logging scenarios, such as rolling log files based on size or
/// count, and optional log rate limiting to prevent excessive log growth. It is typically used to set up file
/// logging as part of an application's logging pipeline.</remarks>
public class FileLoggerConfigurator: ILoggerConfigurator<FileLoggerOptions>
{
    #region Private Members
    private readonly ISystemClock _systemClock;

    private ILogEventFilter _logRateLimiterFilter;
    #endregion

    /// <summary>
    /// Initializes a new instance of the FileLoggerConfigurator class using the specified system clock.
    /// </summary>
    /// <param name="systemClock">The system clock used to provide time-related information for log timestamps. Cannot be null.</param>
    public FileLoggerConfigurator(ISystemClock systemClock)
    {
        _systemClock = systemClock;
    }

    /// <summary>
    /// Configures the specified LoggerConfiguration to write log events to a file using the provided advanced file
    /// logger options.
    /// </summary>
    /// <remarks>This overload enables configuration of additional file logging behaviors, such as maximum file
    /// size, daily rolling, and the number of retained log files.</remarks>
    /// <param name="loggerConfiguration">The LoggerConfiguration instance to be updated with file logging settings.</param>
    /// <param name="configOpts">The options that specify file logger settings, including file path, log level, message template, and file
    /// size limit.</param>
    public void Configure(LoggerConfiguration loggerConfiguration, FileLoggerOptions configOpts)
    {
        // The filter is created on the first call with that call's options and reused on later
        // calls. It is built even when rate limiting is off.
        _logRateLimiterFilter ??= new LogRateLimiterFilter(_systemClock, configOpts);

        if (configOpts.EnableRateLimiting)
        {
            // The filter applies to file output only. It sees events before the sink's minimum
            // level drops any of them.
            loggerConfiguration.Filter.With(_logRateLimiterFilter);
        }

        // shared: true lets several processes write the same file, and Serilog's file sink does
        // not accept buffered together with shared. Files roll daily and also on reaching the size
        // limit. The limit is computed in long, because 4096 MB is 4,294,967,296 bytes, which is
        // past the range of int.
        loggerConfiguration.WriteTo.File(
            path: configOpts.FilePath,
            restrictedToMinimumLevel: LoggerHelper.GetLogLevel(configOpts.LogLevel),
            outputTemplate: configOpts.MessageTemplate,
            formatProvider: CultureInfo.InvariantCulture,
            fileSizeLimitBytes: configOpts.FileSizeLimitInMb * 1024L * 1024L,
            buffered: false,
            shared: true,
            rollingInterval: Serilog.RollingInterval.Day,
            rollOnFileSizeLimit: true,
            retainedFileCountLimit: configOpts.FileCountLimit);
    }
}
