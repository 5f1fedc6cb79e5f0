using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Quanero.ConnectUpdater.Abstract;
using Quanero.ConnectUpdater.Configuration;
using Quanero.ConnectUpdater.Configuration.Options;
using Quanero.Logger.Wrappers;
using Quanero.Logger.Wrappers.Extensions;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Wrappers;

namespace Quanero.ConnectUpdater.Wrappers;

/// <summary>
/// Factory for building and configuring the ConnectUpdater host.
/// </summary>
public static class HostBuilderFactory
{
    /// <summary>
    /// Prefix of the embedded configuration resource names looked up in this assembly.
    /// </summary>
    private const string ResourcePrefix = "Quanero.ConnectUpdater";

    /// <summary>
    /// Creates and configures the host with all required services and configuration.
    /// </summary>
    /// <param name="args">Command line arguments.</param>
    /// <param name="contextProvider">The updater mode and source file provider.</param>
    /// <param name="systemInfo">System information wrapper.</param>
    /// <param name="buildInfo">Build information wrapper.</param>
    /// <returns>The built host.</returns>
    public static IHost CreateHost(string[] args, IUpdaterContextProvider contextProvider, ISystemInfo systemInfo, IBuildInfo buildInfo)
    {
        // Embedded configuration is read from the assembly that holds this factory.
        var entryAssembly = typeof(HostBuilderFactory).Assembly;

        return Host.CreateDefaultBuilder(args)
            .ConfigureEmbeddedConfiguration(
                entryAssembly,
                ResourcePrefix,
                systemInfo,
                buildInfo)
            .ConfigureLogging(loggingBuilder => loggingBuilder.ClearProviders())
            .ConfigureServices((hostContext, services) =>
            {
                services.AddCommonInfrastructure(systemInfo, buildInfo);

                // Every log entry carries this device and build context; it is bound to the
                // "Logger" configuration section.
                services.AddQuaneroLogger(hostContext.Configuration, new LogContext
                {
                    Environment = buildInfo.Environment,
                    Platform = systemInfo.Platform,
                    DeviceId = systemInfo.MachineId,
                    OsVersion = systemInfo.OsVersion,
                    CpuArchitecture = systemInfo.CpuArchitecture,
                    BuildVersion = buildInfo.AppVersion
                }, "Logger");

                // Receives the context provider built from the filtered args, so mode handling
                // follows those args.
                services.AddUpdaterServices(hostContext.Configuration, contextProvider, systemInfo);
            })
            .UseQuaneroLogger(HostBuilderHelper.ConfigureCommonLoggerOverrides)
            .Build();
    }
}
