/*
 * Builds the generic host from the default builder settings and configuration read from resources
 * embedded in this assembly under a fixed prefix. It replaces the default logging providers with
 * the configured logger and registers the shared and monitor-specific services. One SystemInfo and
 * one BuildInfo instance feed the startup log line, the logger context and service registration,
 * so all of them report the same values.
 */
using System;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Quanero.Logger.Wrappers.Extensions;
using Quanero.Logger.Wrappers;
using Quanero.connectMonitor.Configuration;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Wrappers;
using Serilog;

namespace Quanero.connectMonitor.Wrappers;

[System.Runtime.Versioning.SupportedOSPlatform("windows")]
public static class HostBuilderFactory
{
    private const string ResourcePrefix = "Quanero.connectMonitor";

    public static IHost CreateHost(string[] args)
    {
        var systemInfo = new SystemInfo();
        var buildInfo = new BuildInfo();

        var entryAssembly = typeof(HostBuilderFactory).Assembly;

        // Written through the bootstrap logger set up in Program, because the host's logger does
        // not exist yet.
        Log.Information("Starting Quanero.ConnectMonitor - Version {Version}, Platform {Platform}, Environment {Environment}",
            buildInfo.AppVersion, systemInfo.Platform, buildInfo.Environment);

        return Host.CreateDefaultBuilder(args)
            .ConfigureEmbeddedConfiguration(entryAssembly, ResourcePrefix, systemInfo, buildInfo)
            .ConfigureLogging(logging => logging.ClearProviders())
            .ConfigureServices((hostContext, services) =>
            {
                var loggerName = "Logger";

                services.AddCommonInfrastructure(systemInfo, buildInfo);

                services.AddQuaneroLogger(
                    hostContext.Configuration,
                    new LogContext
                    {
                        Environment = buildInfo.Environment,
                        Platform = systemInfo.Platform,
                        DeviceId = systemInfo.MachineId,
                        OsVersion = systemInfo.OsVersion,
                        CpuArchitecture = systemInfo.CpuArchitecture,
                        BuildVersion = buildInfo.AppVersion
                    },
                    loggerName);

                services.AddConnectMonitorServices(systemInfo, hostContext.Configuration);
            })
            .UseQuaneroLogger(HostBuilderHelper.ConfigureCommonLoggerOverrides)
            .Build();
    }
}
