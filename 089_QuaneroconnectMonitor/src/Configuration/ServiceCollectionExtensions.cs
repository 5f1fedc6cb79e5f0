/*
 * Registers the monitor's dependencies in the service container. Shared helpers go in as
 * singletons, and Windows-only services are added when the reported platform is Windows. Option
 * classes are bound to configuration sections, with post-configure steps for the monitor paths and
 * the logger settings. The monitor and its hosted background service are registered last. Call it
 * once while building the host, before the provider is created.
 */
using System.IO.Abstractions;
using System.Runtime.Versioning;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Options;
using Quanero.connectMonitor.Configuration.Options;
using Quanero.connectMonitor.Configuration.PostConfiguration;
using Quanero.connectMonitor.Services;
using Quanero.Logger.Contracts.Config;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Contracts.SingleInstance;
using Quanero.Shareable.Core;
using Quanero.Shareable.Core.Configurations.PostConfigurations;
using Quanero.Shareable.Core.SingleInstance;
using Quanero.Shareable.Core.Wrappers;
using Quanero.Shareable.Wrappers;

namespace Quanero.connectMonitor.Configuration;

[SupportedOSPlatform("windows")]
public static class ServiceCollectionExtensions
{
    public static IServiceCollection AddConnectMonitorServices(this IServiceCollection services,
        ISystemInfo systemInfo, IConfiguration configuration)
    {
        // BindConfiguration below reads sections from the IConfiguration resolved out of the
        // container, so this registration supplies that instance.
        services.AddSingleton(configuration);
        services.AddSingleton<IFileSystem, FileSystem>();
        services.AddSingleton<IEnvironmentWrapper, EnvironmentWrapper>();
        services.AddSingleton<IPathHelper, PathHelper>();
        services.AddSingleton<IAssemblyAttributeHelper, AssemblyAttributeHelper>();
        services.AddSingleton<IFileSystemHelper, FileSystemHelper>();
        services.AddSingleton<IMutexWrapper, MutexWrapper>();
        services.AddSingleton<ISingleInstanceFactory, SingleInstanceFactory>();
        services.AddSingleton<IPlaceholderResolver, PlaceholderResolver>();
        services.AddSingleton<IProcessHelper, ProcessHelperWin>();
        services.AddSingleton<IActionActorWrapper, ActionActorWrapper>();
        services.AddSingleton<IProxyCredentialsManager, ProxyCredentialsManager>();

        // On other platforms the application path, task scheduler and registry services stay
        // unregistered, so nothing that needs them can be resolved.
        if (systemInfo.Platform == Platform.Win)
        {
            AddWinServices(services);
        }

        services.AddOptions<MonitorConfigOptions>()
            .BindConfiguration("MonitorConfiguration");
        services.AddOptions<TaskSchedulerConfigOptions>()
            .BindConfiguration("TaskScheduler");

        // Post-configure runs after binding when the options are first built, so the resolver sees
        // the values bound from MonitorConfiguration.
        services.AddSingleton<IPostConfigureOptions<MonitorConfigOptions>, PostConfigureMonitorConfig>();
        services.AddSingleton<IPostConfigureOptions<LoggerOptions>, PostConfigureLogConfig>();

        services.AddSingleton<ConnectServiceMonitor>();
        services.AddHostedService<ProcessMonitorService>();

        return services;
    }

    private static void AddWinServices(IServiceCollection services)
    {
        services.AddSingleton<IApplicationPathHelper, ApplicationPathHelperWin>();
        // This adds a second IProcessHelper registration; a single resolve returns the last one
        // added.
        services.AddSingleton<IProcessHelper, ProcessHelperWin>();
        services.AddSingleton<ITaskSchedulerService, TaskSchedulerService>();
        services.AddSingleton<IRegistryService, RegistryService>();
    }
}
