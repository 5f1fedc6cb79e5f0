using System.Reflection;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Quanero.Shareable.Contracts.Interfaces;
using CommonEnvironment = Quanero.Shareable.Contracts.Enums.BuildEnvironment;
using Quanero.Shareable.Core.Batch;
using Quanero.Shareable.Core.Extensions;
using Serilog;
using Serilog.Events;

namespace Quanero.Shareable.Wrappers;

/// <summary>
/// Extension methods for host builder configuration
/// </summary>
public static class HostBuilderHelper
{
    /// <summary>
    /// Configures embedded JSON configuration files based on platform and environment.
    /// </summary>
    /// <param name="builder">The host builder</param>
    /// <param name="assembly">The assembly containing embedded resources (use the calling assembly)</param>
    /// <param name="resourcePrefix">The resource prefix (e.g., "Modules.DeviceEventsModule")</param>
    /// <param name="systemInfo">System information for platform detection</param>
    /// <param name="buildInfo">Build information for environment detection</param>
    /// <returns>The host builder for chaining</returns>
    public static IHostBuilder ConfigureEmbeddedConfiguration(
        this IHostBuilder builder,
        Assembly assembly,
        string resourcePrefix,
        ISystemInfo systemInfo,
        IBuildInfo buildInfo)
    {
        // Sources are layered in order: base, platform, environment, secrets, then the external
        // custom file. Later sources override earlier ones on duplicate keys.
        return builder.ConfigureAppConfiguration((_, configBuilder) =>
        {
            // Clear default configuration sources to avoid conflicts with file-based configs
            configBuilder.Sources.Clear();

            // Add base embedded configuration
            var baseResourceName = $"{resourcePrefix}.appsettings.json";
            // Only the base file is required; every other layer may be absent.
            configBuilder.AddEmbeddedJsonResource(assembly, baseResourceName, optional: false);

            // Add platform-specific embedded configuration
            var platformResourceName = $"{resourcePrefix}.appsettings.{systemInfo.Platform.ToString().ToLowerInvariant()}.json";
            // The platform name is lowercased, e.g. "Windows" becomes
            // "{prefix}.appsettings.windows.json".
            configBuilder.AddEmbeddedJsonResource(assembly, platformResourceName, optional: true);

            // Add environment-specific embedded configuration
            var embeddedEnvFileName = $"appsettings.{buildInfo.Environment}.json";
            // The environment name keeps its enum casing, e.g.
            // "{prefix}.appsettings.Development.json".
            var embeddedEnvResourceName = $"{resourcePrefix}.{embeddedEnvFileName}";
            configBuilder.AddEmbeddedJsonResource(assembly, embeddedEnvResourceName, optional: true);

            // Add embedded secrets
            var secretsResourceName = $"{resourcePrefix}.appsettings.generated.secrets.json";
            // Secrets load after the environment file, so their values override it.
            configBuilder.AddEmbeddedJsonResource(assembly, secretsResourceName, optional: true);

            // Add external custom config override outside production.
            if (buildInfo.Environment != CommonEnvironment.Production)
            {
                // Only non-production builds read this variable. When it is unset or empty, the
                // custom file is skipped.
                var customConfigDir = Environment.GetEnvironmentVariable("MTFNG_PUBLIC_CONFIG_PATH");
                if (!string.IsNullOrEmpty(customConfigDir))
                {
                    var customConfigPath = Path.Combine(customConfigDir, "appsettings.custom.json");
                    // Added last, so a present custom file overrides every embedded value. It is
                    // read once and not watched for changes.
                    configBuilder.AddJsonFile(customConfigPath, optional: true, reloadOnChange: false);
                }
            }
        });
    }

    /// <summary>
    /// Registers common infrastructure services that are typically needed by all apps
    /// </summary>
    public static IServiceCollection AddCommonInfrastructure(
        this IServiceCollection services,
        ISystemInfo systemInfo,
        IBuildInfo buildInfo)
    {
        services.AddSingleton<ISystemClock, SystemClock>();
        services.AddSingleton<IBatchOperationExecutor, BatchOperationExecutor>();
        // The given systemInfo and buildInfo instances are registered as they are, so services
        // share the same objects used to build configuration.
        services.AddSingleton(systemInfo);
        services.AddSingleton(buildInfo);
        return services;
    }

    /// <summary>
    /// Applies common Serilog minimum-level overrides for noisy framework and library namespaces.
    /// </summary>
    public static void ConfigureCommonLoggerOverrides(LoggerConfiguration loggerConfiguration)
    {
        // Listed namespaces get their own minimum levels, and all others keep the global minimum.
        // For Akka, Debug and Verbose events are dropped.
        loggerConfiguration
            // Reduce .NET framework lifetime noise (startup/shutdown messages)
            .MinimumLevel.Override("Microsoft.Hosting.Lifetime", LogEventLevel.Warning)
            // Reduce HttpClient noise
            .MinimumLevel.Override("System.Net.Http", LogEventLevel.Warning)
            // Limit Akka internal logging
            .MinimumLevel.Override("Akka", LogEventLevel.Information);
    }
}
