/*
 * Starts the main macOS app bundle by resolving its application folder through the path helper and
 * opening the bundle with /usr/bin/open. Any failure is logged and swallowed, so callers never get
 * an exception.
 */
using System;
using System.Diagnostics;
using System.IO;
using Quanero.Shareable.Contracts;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Wrappers;
using Quanero.UninstallerUI.GARRALORUtilities.PathHelper;
using Serilog;

namespace Quanero.UninstallerUI.Utilities
{
    public static class AppLauncher
    {
        public static bool LaunchedFromDesktop { get; set; } = false;

        /// <summary>
        /// Launches Vallania Connect + after the uninstaller completes.
        /// </summary>
        public static void LaunchMainApp()
        {
            try
            {
                var pathHelper = new PathHelperFactory(new SystemInfo()).Create();
                
                string launcherPath = Path.Combine(pathHelper.GetFolder(ApplicationFolder.VallaniaApplication), "Vallania Connect +.app");
                // Arguments quotes the path because the bundle name contains spaces; without the
                // quotes, open would receive each word as a separate path. Start does not wait for
                // the app.
                new Process
                {
                    StartInfo = new ProcessStartInfo
                    {
                        FileName = "/usr/bin/open",
                        Arguments = $"\"{launcherPath}\""
                    }
                }.Start();
                Log.Information("AppLauncher: Mac app launched at {Path}", launcherPath);
            }
            catch (Exception ex)
            {
                Log.Error(ex, "AppLauncher: Failed to launch main app");
            }
        }
    }
}
