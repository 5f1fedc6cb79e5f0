using Microsoft.Extensions.Options;
using Quanero.Logger.Contracts;
using Quanero.Logger.Contracts.Config;
using Quanero.Logger.Core;
using Serilog;
using Serilog.Core;

namespace Quanero.Logger.Wrappers;

/// <summary>
/// Provides functionality to configure and enrich a Serilog LoggerConfiguration with log context,
/// apply sensitive data masking, and conditionally add file, Datadog, and console sinks based on
/// configurable logger options.
/// </summary>
/// <remarks>CompositeLoggerConfigurator centralizes the setup of logging for an application by combining
/// multiple logger configurators and options. It enables enrichment of log events with context and masking of
/// sensitive data, and allows each sink to be independently enabled or disabled via configuration. Use this class to
/// ensure consistent logging behavior and to manage complex logging requirements in a composite, extensible manner.
/// </remarks>
public class CompositeLoggerConfigurator
{
    private readonly ILogEventEnricher _logContextEnricher;
    private readonly ILogEventEnricher _sensitiveDataMaskingEnricher;
    private readonly ILoggerConfigurator<FileLoggerOptions> _fileLoggerConfigurator;
    private readonly ILoggerConfigurator<DatadogLoggerOptions> _dataDogLoggerConfigurator;
    private readonly ILoggerConfigurator<ConsoleLoggerOptions> _consoleLoggerConfigurator;
    private readonly IOptions<LoggerOptions> _configOpts;

    /// <summary>
    /// Initializes a new instance of the CompositeLoggerConfigurator class with the specified logging context and
    /// logger configurators.
    /// </summary>
    /// <remarks>The CompositeLoggerConfigurator coordinates configuration of logging infrastructure by combining
    /// multiple logger configurators and options. Use this constructor to provide a unified entry point for configuring
    /// file, Datadog, console, and sensitive data masking loggers with application-specific context.</remarks>
    /// <param name="logContext">The logging context that provides contextual information used to enrich log events with application or request-specific
    /// details.</param>
    /// <param name="fileLoggerConfigurator">The configurator responsible for setting up file logging according to the specified file logger options.</param>
    /// <param name="dataDogLoggerConfigurator">The configurator responsible for setting up Datadog logging according to the specified Datadog logger options.</param>
    /// <param name="consoleLoggerConfigurator">The configurator responsible for setting up console logging according to the specified console logger
    /// options.</param>
    /// <param name="configOpts">The set of options that control logging configuration, including which log sinks are enabled and their respective
    /// settings.</param>
    public CompositeLoggerConfigurator(
        ILogContext logContext,
        ILoggerConfigurator<FileLoggerOptions> fileLoggerConfigurator,
        ILoggerConfigurator<DatadogLoggerOptions> dataDogLoggerConfigurator,
        ILoggerConfigurator<ConsoleLoggerOptions> consoleLoggerConfigurator,
        IOptions<LoggerOptions> configOpts)
    {
        // Both enrichers are built once per instance. The class is registered as a singleton, so
        // one pair of enrichers serves every event.
        _logContextEnricher = new LogContextEnricher(logContext);
        _sensitiveDataMaskingEnricher = new SensitiveDataMaskingEnricher();
        _fileLoggerConfigurator = fileLoggerConfigurator;
        _dataDogLoggerConfigurator = dataDogLoggerConfigurator;
        _consoleLoggerConfigurator = consoleLoggerConfigurator;
        _configOpts = configOpts;
    }

    /// <summary>
    /// Configures the specified LoggerConfiguration with console, Datadog, and file logging sinks according to the
    /// logger options.
    /// </summary>
    /// <remarks>Only enabled log sinks, as determined by the logger options, are added to the configuration.
    /// This method should be called prior to creating the logger instance. All log events are enriched with log context
    /// and sensitive data masking. If a sink is not enabled, no configuration is applied for that sink.</remarks>
    /// <param name="loggerConfiguration">The LoggerConfiguration instance to be configured with logging sinks and enrichers.</param>
    public void Configure(LoggerConfiguration loggerConfiguration)
    {
        // The root level is Verbose so that no event is dropped before it reaches a sink, and each
        // sub-logger then applies its own minimum level. Serilog's default of Information would
        // hide Debug and Verbose events even from a sink set lower. Enrichers run in the order
        // they are added, so the masking enricher runs after the context enricher.
        loggerConfiguration
            .MinimumLevel.Verbose()
            .Enrich.With(_logContextEnricher)
            .Enrich.With(_sensitiveDataMaskingEnricher);

        // The property pattern is false for a null section as well as a disabled one, so leaving a
        // sink section out simply skips that sink.
        if (_configOpts.Value.File is { IsEnabled: true })
        {
            // Each sink gets its own sub-logger, so its filter and minimum level apply to that
            // sink only. Sub-loggers receive events that the root has already enriched.
            loggerConfiguration.WriteTo.Logger(l => _fileLoggerConfigurator.Configure(l, _configOpts.Value.File));
        }

        if (_configOpts.Value.DataDog is { IsEnabled: true })
        {
            loggerConfiguration.WriteTo.Logger(m => _dataDogLoggerConfigurator.Configure(m, _configOpts.Value.DataDog));
        }

        if (_configOpts.Value.Console is { IsEnabled: true })
        {
            loggerConfiguration.WriteTo.Logger(n => _consoleLoggerConfigurator.Configure(n, _configOpts.Value.Console));
        }
    }
}
