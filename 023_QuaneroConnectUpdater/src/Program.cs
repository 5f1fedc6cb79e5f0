/*
 * Serves as the process entry point: it sets up a console bootstrap logger, culture and exception
 * handling, takes the updater mode from the filtered arguments, then builds the generic host and
 * runs it until it shuts down. Normal shutdown and cancellation return exit code 0, any other
 * exception returns 1, and every path closes the logger with a bounded flush.
 */
using Microsoft.Extensions.Hosting;
using Quanero.ConnectUpdater.Concrete;
using Quanero.ConnectUpdater.Configuration;
using Quanero.ConnectUpdater.Wrappers;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Core;
using Quanero.Shareable.Wrappers;
using Serilog;
using System.Globalization;
using System.Runtime;

namespace Quanero.ConnectUpdater;

public static class Program
{
    public static async Task<int> Main(string[] args)
    {
        // Bootstrap logger for early startup errors before host is configured
        Log.Logger = new LoggerConfiguration()
            .WriteTo.Console(
                outputTemplate: "[{Timestamp:HH:mm:ss} {Level:u3}] {Message:lj}{NewLine}{Exception}",
                formatProvider: CultureInfo.InvariantCulture)
            .CreateBootstrapLogger();

        try
        {
            ApplicationStartup.ConfigureCulture();

            ApplicationStartup.ConfigureExceptionHandling();

            // Only the filtered arguments feed the context provider, while the host builder below
            // still receives the raw args.
            var filteredArgs = ApplicationStartup.FilterCommandLineModeArgs(args);

            var updaterContextProvider = new UpdaterContextProvider(filteredArgs);

            // Create systemInfo and buildInfo before host is built
            ISystemInfo systemInfo = new SystemInfo();
            IBuildInfo buildInfo = new BuildInfo();

            Log.Information("Starting Quanero.ConnectUpdater - Version {Version}, Platform {Platform}, Environment {Environment}, Mode {Mode}",
                buildInfo.AppVersion,
                systemInfo.Platform,
                buildInfo.Environment,
                updaterContextProvider.Mode);

            using var host = HostBuilderFactory.CreateHost(args, updaterContextProvider, systemInfo, buildInfo);

            await host.RunAsync();

            Log.Information("Updater stopped gracefully");
            return 0;
        }
        catch (OperationCanceledException ex)
        {
            // Cancellation is logged at information level and treated as a clean exit, not a
            // failure.
            Log.Information(ex, "Updater startup cancelled");
            return 0;
        }
        catch (Exception ex)
        {
            Log.Fatal(ex, "Updater terminated unexpectedly during startup or execution");
            return 1;
        }
        finally
        {
            Log.Information("Closing Application");
            // Caps the final flush at three seconds so a slow log sink cannot hold the process
            // open indefinitely.
            await LogExtensions.CloseAndFlushWithTimeoutAsync(TimeSpan.FromSeconds(3));
        }
    }
}
