using ObleZo.UninstallerUI.Platforms;
using Serilog;
using System;
using System.Linq;
using System.Runtime.Versioning;
using System.Threading.Tasks;

namespace ObleZo.UninstallerUI.Platforms.Windows;

/// <summary>
/// Windows-specific implementation for app installer update and launch tasks
/// </summary>
public class WindowsAppHandler
{
    /// <summary>
    /// Checks for app installer updates and launches the application on Windows
    /// </summary>
    /// <returns>A task representing the asynchronous operation</returns>
    public async Task CheckForAppInstallerUpdatesAndLaunchAsync(string url)
    {
        // The exception is logged and rethrown, but since the caller starts this through Task.Run
        // without awaiting it, the rethrow ends up only on the discarded task.
        try
        {
            Log.Information("Checking for Windows app installer updates: {Url}", url);
            
            // Register application restart
            var restartRegistered = WinUninstallerCoreWrapper.RegisterApplicationRestart("--launch", 0);
            Log.Information("Application restart registered: {Result}", restartRegistered);
            
            // Wait before installing (asynchronous)
            await Task.Delay(10000);
            
            // Install app installer package
            var success = WinUninstallerCoreWrapper.InstallAppInstallerPackage(url);
            if (success)
            {
                Log.Information("Windows app installer update completed successfully");
            }
            else
            {
                throw new Exception("Failed to install app installer package");
            }
        }
        catch (Exception ex)
        {
            Log.Error(ex, "Error during Windows app installer update");
            throw;
        }
    }

    /// <summary>
    /// Processes command line arguments for updater mode
    /// </summary>
    /// <param name="args">Command line arguments</param>
    public void ProcessCommandLineArgs(string[] args)
    {
        try
        {
            Log.Information("Processing Windows command line arguments: {Args}", string.Join(",", args));
            // Each argument splits at its first '=' only, so "--url=a=b" gives key "--url" and
            // value "a=b"; an argument with no '=' maps to "". A repeated key makes ToDictionary
            // throw.
            var argDictionary = args.ToDictionary(x => x.Split('=', 2)[0], x => x.Split('=', 2).Length > 1 ? x.Split('=', 2)[1] : "");

            if (argDictionary.ContainsKey("--updater"))
            {
                var url = string.Empty;
                // If "--url" is absent, TryGetValue leaves url null, and null is passed on.
                argDictionary.TryGetValue("--url", out url);
                Log.Information("Updater mode detected with URL: {Url}", url);
                // Fire-and-forget: the task is not awaited, so this method returns before the
                // install finishes.
                Task.Run(() => CheckForAppInstallerUpdatesAndLaunchAsync(url));
            }
        }
        catch (Exception ex)
        {
            Log.Error(ex, "Error processing Windows command line arguments");
            throw;
        }
    }
}

/// <summary>
/// Wrapper for WinUninstallerCore library to access Windows update functionality
/// </summary>
public static class WinUninstallerCoreWrapper
{
    /// <summary>
    /// Registers application restart capability.
    /// Currently not supported: logs a warning and returns false.
    /// </summary>
    /// <param name="commandLine">Command line for restart</param>
    /// <param name="flags">Restart flags</param>
    /// <returns>True if registration succeeded, false otherwise</returns>
    public static bool RegisterApplicationRestart(string? commandLine = null, uint flags = 0)
    {
        // Every path returns false, so callers always see the registration as failed.
        try
        {
            
            Log.Warning("RegisterApplicationRestart is only supported on Windows");
            return false;
        }
        catch (Exception ex)
        {
            Log.Error(ex, "Error registering application restart");
            return false;
        }
    }
    
    /// <summary>
    /// Installs an app installer package from the specified URL.
    /// Currently not supported: logs a warning and returns false.
    /// </summary>
    /// <param name="packageUrl">URL of the app installer package</param>
    /// <returns>True if installation succeeded, false otherwise</returns>
    public static bool InstallAppInstallerPackage(string packageUrl)
    {
        // Every path returns false, so the caller's success check always takes the failure branch.
        try
        {
            
            Log.Warning("InstallAppInstallerPackage is only supported on Windows");
            return false;
        }
        catch (Exception ex)
        {
            Log.Error(ex, "Error installing app installer package");
            return false;
        }
    }
}
