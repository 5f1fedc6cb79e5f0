using System;
using System.Linq;
using System.Threading.Tasks;
using Quanero.UninstallerUI.Platforms.Windows.Wrappers;
using Serilog;

namespace Quanero.UninstallerUI.Platforms.Windows
{
    /// <summary>
    /// Windows-specific application handler.
    /// </summary>
    public class WindowsAppHandler
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WindowsAppHandler"/> class.
        /// </summary>
        public WindowsAppHandler()
        {
        }

        /// <summary>
        /// Checks for Windows app installer updates and launches the application.
        /// </summary>
        /// <param name="url">Update URL</param>
        /// <returns>Updated task</returns>
        public static async Task CheckForAppInstallerUpdatesAndLaunchAsync(string url)
        {
            try
            {
                Log.Information("Checking for Windows app installer updates: {Url}", url);
                
                // Registration runs first, and a false result is only logged; the update goes on
                // either way.
                var registered = WinUninstallerCoreWrapper.RegisterApplicationRestart("--launch");
                Log.Information("Application restart registered: {Result}", registered);
                
                // Delay before checking/installing updates to ensure UI is ready
                await Task.Delay(10000); // 10 seconds

                if (WinUninstallerCoreWrapper.InstallAppInstallerPackage(url))
                {
                    Log.Information("Windows app installer update completed successfully");
                }
                else
                {
                    // A false result from the helper becomes an exception, so it is logged below
                    // and surfaces to whoever awaits this task.
                    throw new InvalidOperationException("Failed to install app installer package");
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Error during Windows app installer update");
                throw;
            }
        }

        /// <summary>
        /// Processes command line arguments on Windows.
        /// </summary>
        /// <param name="args">Command line arguments</param>
        public static void ProcessCommandLineArgs(string[] args)
        {
            try
            {
                Log.Information("Processing Windows command line arguments: {Args}", string.Join(",", args));
                
                // Convert args to key-value pairs
                var arguments = args.ToDictionary(x => x.Split('=', 2)[0], x => x.Split('=', 2).Length > 1 ? x.Split('=', 2)[1] : "");

                // Check if updater mode is specified
                if (arguments.ContainsKey("--updater"))
                {
                    arguments.TryGetValue("--url", out var url);

                    Log.Information("Updater mode detected with URL: {Url}", url);

                    // Run the update check in the background without blocking
                    if (!string.IsNullOrEmpty(url))
                    {
                        // Not awaited: this method returns at once, and errors from the update do
                        // not reach the catch below.
                        Task.Run(() => CheckForAppInstallerUpdatesAndLaunchAsync(url));
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Error processing Windows command line arguments");
                throw;
            }
        }
    }
}
