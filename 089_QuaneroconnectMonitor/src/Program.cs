/*
 * Entry point: sets up a console bootstrap logger, applies process-wide culture and exception
 * settings, then builds and runs the generic host until it shuts down. The return value is the
 * process exit code: 0 after a normal shutdown or a cancelled startup, and 1 after any other
 * exception. In every case buffered log events are flushed, waiting at most three seconds.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;
using Microsoft.Extensions.Hosting;
using Quanero.connectMonitor.Wrappers;
using Quanero.Shareable.Core;
using Quanero.Shareable.Wrappers;
using Serilog;

namespace Quanero.connectMonitor;

[System.Runtime.Versioning.SupportedOSPlatform("windows")]
public static class Program
{
    public static async Task<int> Main(string[] args)
    {
        // Created before the host exists, so failures while building the host still reach the
        // console.
        Log.Logger = new LoggerConfiguration()
            .WriteTo.Console(formatProvider: CultureInfo.InvariantCulture, outputTemplate: "[{Timestamp:HH:mm:ss} {Level:u3}] {Message:lj}{NewLine}{Exception}")
            .CreateBootstrapLogger();

        try
        {
            ApplicationStartup.ConfigureCulture();
            ApplicationStartup.ConfigureExceptionHandling();

            using IHost host = HostBuilderFactory.CreateHost(args);
            await host.RunAsync();
            return 0;
        }
        catch (OperationCanceledException oceEx)
        {
            Log.Information(oceEx, "Quanero.ConnectMonitor startup cancelled");
            return 0;
        }
        catch (Exception ex)
        {
            Log.Fatal(ex, "Quanero.ConnectMonitor terminated unexpectedly during startup or execution");
            return 1;
        }
        finally
        {
            Log.Information("Closing Application");
            await LogExtensions.CloseAndFlushWithTimeoutAsync(TimeSpan.FromSeconds(3));
        }
    }
}
