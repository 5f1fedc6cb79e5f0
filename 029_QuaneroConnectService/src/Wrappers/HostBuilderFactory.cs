/*
 * Builds the host in this order: the default builder, then embedded configuration, then a runtime
 * configuration source, then cleared logging providers, then service registration. The runtime
 * configuration provider created by the configuration step is fetched back and registered as
 * IRuntimeConfiguration. Settings written through that interface therefore reach the same
 * configuration the host reads.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Quanero.Configuration.Core.Extensions;
using Quanero.Logger.Wrappers.Extensions;
using Quanero.ConnectService.Abstract;
using Quanero.ConnectService.Configuration;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Wrappers;

namespace Quanero.ConnectService.Wrappers;

/// <summary>
/// Builds the generic host from embedded and runtime configuration, the Quanero logger and the
/// ConnectBS services.
/// </summary>
public static class HostBuilderFactory
{
    /// <summary>
    /// Prefix passed to the embedded configuration step along with the assembly that holds the
    /// resources.
    /// </summary>
    private const string ResourcePrefix = "Quanero.ConnectService";

    public static IHost CreateHost(string[] args, IConnectBSContextProvider contextProvider,
        ISystemInfo systemInfo, IBuildInfo buildInfo)
    {
        var assembly = typeof(HostBuilderFactory).Assembly;

        return Microsoft.Extensions.Hosting.Host.CreateDefaultBuilder(args)
            .ConfigureEmbeddedConfiguration(assembly, ResourcePrefix, systemInfo, buildInfo)
            .ConfigureAppConfiguration((_, configBuilder) =>
            {
                // This source supplies the RuntimeConfigurationProvider that service registration
                // looks up again below.
                configBuilder.AddRuntimeConfiguration();
            })
            .ConfigureLogging(loggingBuilder => { loggingBuilder.ClearProviders(); })
            .ConfigureServices((hostContext, services) =>
            {
                // Common infrastructure is registered before the logger and the ConnectBS
                // services.
                services.AddCommonInfrastructure(systemInfo, buildInfo);

                services.AddQuaneroLogger(hostContext.Configuration, new Quanero.Logger.Wrappers.LogContext
                {
                    Environment = buildInfo.Environment,
                    Platform = systemInfo.Platform,
                    DeviceId = systemInfo.MachineId,
                    OsVersion = systemInfo.OsVersion,
                    CpuArchitecture = systemInfo.CpuArchitecture,
                    BuildVersion = buildInfo.AppVersion,
                }, "Logger");

                // The cast fails if the configuration is not an IConfigurationRoot. Single()
                // throws unless exactly one runtime provider is present, so adding the runtime
                // source twice would break startup.
                var runtimeConfigurationProvider = ((IConfigurationRoot)hostContext.Configuration).Providers
                    .OfType<Quanero.Configuration.Core.Runtime.RuntimeConfigurationProvider>().Single();
                // The existing provider instance is registered rather than a new one, so consumers
                // share the provider that feeds the host configuration.
                services.AddSingleton<Quanero.Configuration.Contracts.IRuntimeConfiguration>(runtimeConfigurationProvider);

                services.AddConnectBSServices(hostContext.Configuration, contextProvider, systemInfo);
            })
            .UseQuaneroLogger(HostBuilderHelper.ConfigureCommonLoggerOverrides)
            .Build();
    }
}
