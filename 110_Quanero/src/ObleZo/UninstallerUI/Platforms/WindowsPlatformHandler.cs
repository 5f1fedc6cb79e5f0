using ObleZo.UninstallerUI.Enums;
using ObleZo.UninstallerUI.Platforms.Windows;
using Serilog;
using System;

namespace ObleZo.UninstallerUI.Platforms;

/// <summary>
/// Windows-specific platform handler that processes app installer update and launch tasks
/// </summary>
public class WindowsPlatformHandler : IPlatformHandler
{
    private readonly WindowsAppHandler _windowsAppHandler;
    public WindowsPlatformHandler()
    {
        _windowsAppHandler = new Platforms.Windows.WindowsAppHandler();
    }

    /// <summary>
    /// Processes the application mode and performs platform-specific operations
    /// </summary>
    /// <param name="mode">The application mode</param>
    /// <param name="args">Command line arguments</param>
    public void ProcessApplicationMode(ApplicationMode mode, string[] args)
    {
        // Exceptions are logged and rethrown unchanged so the caller still sees the failure.
        try
        {
            Log.Information("Processing Windows application mode: {Mode}", mode);
            // Only Updater mode is acted on; all other modes just log a warning.
            switch(mode)
            {
                case ApplicationMode.UPDATER:
                    // This returns as soon as the update task is queued, so the install runs after
                    // this method has finished.
                    _windowsAppHandler.ProcessCommandLineArgs(args);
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
