using System.Globalization;
using Serilog;

namespace Quanero.Shareable.Wrappers;

/// <summary>
/// Process-wide settings the programs apply first thing in Main, before the host is built.
/// </summary>
public static class ApplicationStartup
{
    /// <summary>
    /// Runs every thread with the invariant culture, so parsing, formatting and log output do not
    /// depend on the machine's regional settings.
    /// </summary>
    public static void ConfigureCulture()
    {
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        CultureInfo.DefaultThreadCurrentUICulture = CultureInfo.InvariantCulture;
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        CultureInfo.CurrentUICulture = CultureInfo.InvariantCulture;
    }

    /// <summary>
    /// Logs exceptions no code caught: unhandled ones as fatal, unobserved task exceptions as errors
    /// (these are then marked observed, so they do not end the process).
    /// </summary>
    public static void ConfigureExceptionHandling()
    {
        AppDomain.CurrentDomain.UnhandledException += (_, e) =>
        {
            Log.Fatal(e.ExceptionObject as Exception, "Unhandled exception (terminating: {IsTerminating})", e.IsTerminating);
            if (e.IsTerminating)
            {
                Log.CloseAndFlush();
            }
        };

        TaskScheduler.UnobservedTaskException += (_, e) =>
        {
            Log.Error(e.Exception, "Unobserved task exception");
            e.SetObserved();
        };
    }

    /// <summary>
    /// Keeps the mode switches ("--service", "--uninstaller", ...) and drops everything else the
    /// command line may carry: host settings ("--key=value", "key=value") and values of their own,
    /// such as the process serial number macOS adds ("-psn_...").
    /// </summary>
    public static IList<string> FilterCommandLineModeArgs(string[] args)
    {
        return args
            .Where(arg => arg.StartsWith("--", StringComparison.Ordinal) && !arg.Contains('='))
            .ToList();
    }
}
