using ObleZo.UninstallerUI.Enums;
using ObleZo.UninstallerUI.Platforms.Windows;
using Serilog;
using System;

namespace ObleZo.UninstallerUI.Platforms;

/// <summary>
/// Mac-specific platform handler that processes app installer update and launch tasks
/// </summary>
public class MacPlatformHandler : IPlatformHandler
{
    private readonly Platforms.Mac.MacAppHandler _macAppHandler;
    public MacPlatformHandler()
    {
        _macAppHandler = new Platforms.Mac.MacAppHandler();
    }

    /// <summary>
    /// Processes the application mode and performs platform-specific operations
    /// </summary>
    /// <param name="mode">The application mode</param>
    /// <param name="args">Command line arguments</param>
    public void ProcessApplicationMode(ApplicationMode mode, string[] args)
    {
        // Any exception is logged and rethrown, so the caller sees the same failure after it has
        // been recorded.
        try
        {
            Log.Information("Processing Windows application mode: {Mode}", mode);
            // Only Updater mode does work on macOS; every other mode is logged as a warning and
            // ignored.
            switch(mode)
            {
                case ApplicationMode.UPDATER:
                    // When the app is not running from the temp copy, this call ends the current
                    // process, so nothing after it runs in that case.
                    _macAppHandler.RunUpdater(args);
                    break;
                default:
                    Log.Warning("Application mode: {Mode}", mode);
                    break;
            }

        }
        catch (Exception ex)
        {
            Log.Error(ex, "Error processing Windows application mode");
            throw;
        }
    }
}
