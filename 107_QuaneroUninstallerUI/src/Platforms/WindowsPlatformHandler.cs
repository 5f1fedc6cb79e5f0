/*
 * Logs the application mode on Windows and, for UPDATER only, passes the raw arguments to the
 * Windows app handler. UNINSTALLER and LAUNCH do nothing here, and other values log a warning.
 * Exceptions are logged and rethrown unchanged.
 */
using System;
using Quanero.UninstallerUI.Enums;
using Quanero.UninstallerUI.Platforms.Windows;
using Serilog;

namespace Quanero.UninstallerUI.Platforms
{
    /// <summary>
    /// Windows-specific platform handler.
    /// </summary>
    public class WindowsPlatformHandler : IPlatformHandler
    {
        /// <summary>
        /// Handles application mode for Windows.
        /// </summary>
        /// <param name="mode">Application mode</param>
        /// <param name="args">Command line arguments</param>
        public void ProcessApplicationMode(ApplicationMode mode, string[] args)
        {
            try
            {
                Log.Information("Processing Windows application mode: {Mode}", mode);

                switch (mode)
                {
                    case ApplicationMode.UPDATER:
                        // Returns once the update is queued on a background task, so failures
                        // inside that update never reach this catch; duplicate argument keys,
                        // however, throw here.
                        WindowsAppHandler.ProcessCommandLineArgs(args);
                        break;
                    case ApplicationMode.UNINSTALLER:
                        break;
                    case ApplicationMode.LAUNCH:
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
}
