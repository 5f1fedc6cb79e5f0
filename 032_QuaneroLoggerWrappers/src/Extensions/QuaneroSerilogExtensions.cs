using Serilog;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Options;
using Quanero.Logger.Contracts.Config;
using Quanero.Logger.Core;
using Quanero.Logger.Contracts;

namespace Quanero.Logger.Wrappers.Extensions;

/// <summary>
/// Provides extension methods for configuring QUANERO Serilog logging integration within the application's service and host
/// builders.
/// </summary>
/// <remarks>Use these extension methods to simplify the registration of QUANERO-specific Serilog logging in
/// dependency injection and application host configuration. These methods bind logger options from configuration, ensure
/// required dependencies are registered, and allow for customization of Serilog pipelines with optional callback
/// actions.</remarks>
public static class QuaneroSerilogExtensions
{
    /// <summary>
    /// Adds QUANERO logging services to the specified service collection using the provided configuration and log context.
    /// Default section name is "Logger".
    /// </summary>
    /// <param name="services">The service collection to which the logging services are added.</param>
    /// <param name="config">The application configuration used to bind logger options from the specified section.</param>
    /// <param name="logContext">The context information to use for logging, such as build, device and user details.</param>
    /// <param name="sectionName">The name of the configuration section containing logger options. Defaults to "Logger".</param>
    /// <returns>The updated service collection with logging services registered.</returns>
    public static IServiceCollection AddQuaneroLogger(
        this IServiceCollection services,
        IConfiguration config,
        LogContext logContext,
        string sectionName = "Logger")
    {
        // ValidateOnStart makes invalid logger settings fail when the host starts, rather than at
        // the first read of the options.
        services.AddOptions<LoggerOptions>().Bind(config.GetSection(sectionName)).ValidateOnStart();
        
        // TryAdd keeps any registration made earlier, so a second call adds nothing. A caller's
        // own IValidateOptions<LoggerOptions> registered first would take the place of this
        // validator rather than run beside it.
        services.TryAddSingleton<IValidateOptions<LoggerOptions>, LoggerOptionsValidator>();
        // The caller's instance itself is registered, so changes to its settable user fields are
        // visible through this service. A second call with a different context is ignored.
        services.TryAddSingleton<ILogContext>(logContext);
        services.TryAddSingleton<ILoggerConfigurator<FileLoggerOptions>, FileLoggerConfigurator>();
        services.TryAddSingleton<ILoggerConfigurator<DatadogLoggerOptions>, DatadogLoggerConfigurator>();
        services.TryAddSingleton<ILoggerConfigurator<ConsoleLoggerOptions>, ConsoleLoggerConfigurator>();
        // As a singleton, the enrichers and the composite setup are created once for the host.
        services.TryAddSingleton<CompositeLoggerConfigurator>();

        return services;
    }

    /// <summary>
    /// Configures the host builder to use QUANERO Serilog logging for application logging.
    /// </summary>
    /// <remarks>Use this method to standardize logging across your application by leveraging the composite
    /// logger configuration provided by the QUANERO framework. The action parameter allows for additional per-application log
    /// configuration if needed.</remarks>
    /// <param name="hostBuilder">The host builder to configure with QUANERO Serilog logging.</param>
    /// <param name="action">An optional action to further configure the Serilog LoggerConfiguration. If null, only the default configuration is
    /// applied.</param>
    /// <returns>The configured host builder instance.</returns>
    public static IHostBuilder UseQuaneroLogger(this IHostBuilder hostBuilder, Action<LoggerConfiguration>? action = null)
    {
        hostBuilder.UseSerilog((context, services, loggerConfiguration) =>
        {
            // GetRequiredService throws InvalidOperationException when AddQuaneroLogger was not
            // called, since that method registers this type.
            var compositeLoggerConfigurator = services.GetRequiredService<CompositeLoggerConfigurator>();
            compositeLoggerConfigurator.Configure(loggerConfiguration);
            
            // This action runs after the shared setup, so it can add sinks or enrichers, and its
            // settings override earlier ones such as the Verbose root level.
            action?.Invoke(loggerConfiguration);
        });

        return hostBuilder;
    }
}
