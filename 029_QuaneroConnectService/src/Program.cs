/*
 * Entry point that installs a console bootstrap logger, configures culture and exception handling,
 * then builds and runs the host until shutdown. It returns 0 for a normal or cancelled exit and 1
 * for any other exception, and flushes the log in every case.
 */
using System.Globalization;
using Microsoft.Extensions.Hosting;
using Quanero.ConnectService.Concrete;
using Quanero.ConnectService.Wrappers;
using Quanero.Shareable.Core;
using Quanero.Shareable.Wrappers;
using Serilog;

namespace Quanero.ConnectService;

public static class Program
{
    public static async Task<int> Main(string[] args)
    {
        Log.Logger = new LoggerConfiguration()
            .WriteTo.Console(formatProvider: CultureInfo.InvariantCulture)
            .CreateBootstrapLogger();

        try
        {
            ApplicationStartup.ConfigureCulture();
            ApplicationStartup.ConfigureExceptionHandling();

            // Only the context provider sees the filtered arguments; the host builder still
            // receives the raw args.
            var filteredArgs = ApplicationStartup.FilterCommandLineModeArgs(args);
            var connectBsContextProvider = new ConnectBSContextProvider(filteredArgs);
            var systemInfo = new SystemInfo();
            var buildInfo = new BuildInfo();

            using var host = HostBuilderFactory.CreateHost(args, connectBsContextProvider, systemInfo, buildInfo);

            await host.RunAsync();

            return 0;
        }
        catch (OperationCanceledException ex)
        {
            // Cancellation counts as a clean exit with code 0, not a fatal error.
            Log.Information(ex, "Application startup cancelled");
            return 0;
        }
        catch (Exception ex)
        {
            Log.Fatal(ex, "Application terminated unexpectedly during startup or execution");
            return 1;
        }
        finally
        {
            Log.Information("Closing Application");
            // Flushing is capped at three seconds so a stuck log sink cannot hold up process exit.
            await Log.CloseAndFlushWithTimeoutAsync(TimeSpan.FromSeconds(3));
        }
    }
}
