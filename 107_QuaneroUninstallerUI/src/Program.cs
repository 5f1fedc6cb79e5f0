/*
 * Entry point that lets only one UninstallerUI run per session before Avalonia starts. It
 * registers platform wrappers in a dependency injection container so the single-instance factory
 * can resolve them, then sets a console bootstrap logger and tries a session-scoped lock. If the
 * lock is not acquired or another instance is running, it exits with code 0. After the desktop
 * lifetime returns, it releases and disposes the lock and flushes the logs within a 3-second
 * limit.
 */
using System;
using Avalonia;
using Avalonia.Logging;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Contracts.SingleInstance;
using Quanero.Shareable.Core;
using Quanero.Shareable.Core.SingleInstance;
using Quanero.Shareable.Core.Wrappers;
using Quanero.Shareable.Wrappers;
using Serilog;
using Serilog.Events;
using System.IO.Abstractions;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using SystemInfo = Quanero.Shareable.Wrappers.SystemInfo;

namespace Quanero.UninstallerUI;

internal static class Program
{
    // Initialization code. Don't use any Avalonia, third-party APIs or any
    // SynchronizationContext-reliant code before AppMain is called: things aren't initialized
    // yet and stuff might break.
    public static void Main(string[] args)
    {
        // The same instance is registered in the container and also passed directly to the
        // factory.
        ISystemInfo systemInfo = new SystemInfo();

        var services = new ServiceCollection();
        services.AddSingleton<IBuildInfo, BuildInfo>();
        services.AddSingleton(systemInfo);
        services.AddSingleton<IFileSystem, FileSystem>();
        services.AddSingleton<IEnvironmentWrapper, EnvironmentWrapper>();
        services.AddSingleton<IPathHelper, PathHelper>();
        services.AddSingleton<IMutexWrapper, MutexWrapper>();
        // Services that log through Microsoft.Extensions.Logging get a factory that discards their
        // output.
        services.AddSingleton<ILoggerFactory>(NullLoggerFactory.Instance);

        // On any OS other than Windows, macOS or Linux, IApplicationPathHelper and IProcessHelper
        // are left unregistered.
        if (OperatingSystem.IsWindows())
        {
            services.AddSingleton<IApplicationPathHelper, ApplicationPathHelperWin>();
            services.AddSingleton<IProcessHelper, ProcessHelperWin>();
        }
        else if (OperatingSystem.IsMacOS() || OperatingSystem.IsLinux()) // Linux stands in for macOS
        {
            services.AddSingleton<IApplicationPathHelper, ApplicationPathHelperMac>();
            services.AddSingleton<IProcessHelper, ProcessHelperMac>();
        }

        var serviceProvider = services.BuildServiceProvider();
        var singleInstanceFactory = new SingleInstanceFactory(serviceProvider, systemInfo);
        var manager = singleInstanceFactory.CreateDefaultManager();


        // A bootstrap logger so messages before App sets up file logging still reach the console;
        // App later replaces Log.Logger.
        Log.Logger = new LoggerConfiguration()
            .MinimumLevel.Debug()
            .WriteTo
            .Console(outputTemplate: "[{Timestamp:HH:mm:ss} {Level:u3}] {Message:lj}{NewLine}{Exception}", formatProvider: System.Globalization.CultureInfo.InvariantCulture)
            .CreateBootstrapLogger();

        var result = manager.Acquire(new SingleInstanceOptions
        {
            Scope = InstanceScope.Session,
            ServiceName = $"Quanero.UninstallerUI"
        });

        // Either condition ends the process, so a second launch in the same session does nothing.
        if (!result.IsLockAcquired || result.IsOtherInstanceRunning)
        {
            Log.Information("UninstallerUI: Another instance is already running, exiting application");
            // Environment.Exit ends the process, so the return is not reached in practice.
            Environment.Exit(0);
            return;
        }

        Log.Information("UninstallerUI: No other instance running, starting application");

        // The finally block releases the lock even if the Avalonia run throws.
        try
        {
            BuildAvaloniaApp()
            .StartWithClassicDesktopLifetime(args);
        }
        finally
        {
            manager.Release();
            manager.Dispose();
            Log.Information("Closing Application");
            // Flushes after the closing message so that message is written too, waiting at most 3
            // seconds.
            Shareable.Wrappers.LogExtensions.CloseAndFlushWithTimeout(TimeSpan.FromSeconds(3));
        }
    }


    // Avalonia configuration, don't remove; also used by visual designer.
    public static AppBuilder BuildAvaloniaApp()
        => AppBuilder.Configure<App>()
            .UsePlatformDetect()
            .LogToTrace(Avalonia.Logging.LogEventLevel.Warning);

}
