/*
 * Copies the manager app bundle into /tmp and relaunches it from there, so the running copy is not
 * the installed one. Construction builds one process helper from the current system info and
 * shares it with a MacUninstaller, which reports where the running entry assembly lives.
 * RunUpdater uses that location to decide whether to relaunch. It calls Copy before Start, because
 * Start opens the /tmp bundle that Copy creates. Both run a shell command through bash -c and
 * throw on a non-zero exit code after logging it.
 */
using Quanero.Sharable;
using Serilog;
using System;
using System.Collections.Generic;

namespace ObleZo.UninstallerUI.Platforms.Mac;

/// <summary>
/// Mac-specific implementation for app installer update and launch tasks
/// </summary>
public class MacAppHandler
{
    private readonly IMacUninstaller _macUninstaller;
    private readonly Quanero.Sharable.Common.Interface.IQuaneroProcessHelper _processHelper;

    public MacAppHandler()
    {
        var systemInfo = new Quanero.Sharable.SystemInfo();
        _processHelper = new Quanero.Sharable.Common.Concrete.QuaneroProcessHelperFactory(systemInfo).Create();
        _macUninstaller = new MacUninstaller(_processHelper);
    }

    /// <summary>
    /// Gets the application location using the MacUninstaller
    /// </summary>
    /// <returns>The application location</returns>
    public string GetApplicationLocation()
    {
        return _macUninstaller.GetApplicationLocation();
    }

    /// <summary>
    /// Copies files from source to destination using process helper
    /// </summary>
    /// <param name="source">Source path</param>
    /// <param name="destination">Destination path</param>
    public void Copy(string source, string destination)
    {
        try
        {
            // ditto copies the whole bundle. Each path is wrapped in single quotes so the space in
            // "ObleZo Manager.app" survives the shell, and the command sits in double quotes as
            // the single argument to -c.
            var command = $"ditto '{source}' '{destination}'";
            var arguments = $"-c \"{command}\"";

            var (exitCode, output, error) = _processHelper.ExecProcess("/bin/bash", new List<string> { arguments });
            
            if (exitCode == 0)
            {
                Log.Information("Successfully copied from {Source} to {Destination}", source, destination);
            }
            else
            {
                Log.Error("Failed to copy from {Source} to {Destination}. Exit code: {ExitCode}, Error: {Error}", 
                    source, destination, exitCode, error);
                throw new Exception($"Copy operation failed with exit code {exitCode}: {error}");
            }
        }
        catch (Exception ex)
        {
            Log.Error(ex, "Error during copy operation");
            // Failures, including the exception thrown just above for a non-zero exit, are logged
            // a second time here and rethrown to the caller.
            throw;
        }
    }

    /// <summary>
    /// Starts an application with the specified mode using process helper
    /// </summary>
    /// <param name="mode">Application mode to start</param>
    public void Start(string mode)
    {
        try
        {
            var appPath = "/tmp/ObleZo Manager.app";
            // --args hands mode to the launched app unquoted, so RunUpdater's "--updater" reaches
            // it as a command-line argument.
            var command = $"open '{appPath}' --args {mode}";
            var arguments = $"-c \"{command}\"";

            var (exitCode, output, error) = _processHelper.ExecProcess("/bin/bash", new List<string> { arguments });
            
            if (exitCode == 0)
            {
                Log.Information("Successfully started application with mode: {Mode}", mode);
            }
            else
            {
                Log.Error("Failed to start application with mode {Mode}. Exit code: {ExitCode}, Error: {Error}", 
                    mode, exitCode, error);
                throw new Exception($"Start operation failed with exit code {exitCode}: {error}");
            }
        }
        catch (Exception ex)
        {
            Log.Error(ex, "Error during start operation");
            throw;
        }
    }

    /// <summary>
    /// Runs the updater process for macOS
    /// </summary>
    /// <param name="args">Command line arguments</param>
    public void RunUpdater(string[] args)
    {
        try
        {
            Log.Information("Running macOS updater with args: {Args}", string.Join(",", args));
            var location = GetApplicationLocation();
            
            // Any location containing "tmp" counts as already relocated. After the relaunch the
            // entry assembly loads from /tmp, so this check stops a copy-and-restart loop.
            if (!location.Contains("tmp"))
            {
                Log.Information("Copying application to temp location for update");
                Copy("/Applications/ObleZo/.Components/Manager/ObleZo Manager.app", "/tmp/ObleZo Manager.app");
                Start("--updater");
                // Ends the current process so only the /tmp copy keeps running; nothing after this
                // runs on this path.
                System.Diagnostics.Process.GetCurrentProcess().Kill();
            }
            else
            {
                Log.Information("Application already running from temp location");
            }
        }
        catch (System.Exception ex)
        {
            Serilog.Log.Error(ex, "Error running macOS updater");
            throw;
        }
    }
}
