using Quanero.ConnectUpdater.Configuration;
using Quanero.ConnectUpdater.Configuration.Options;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.SudoPrompt.Contracts.Interfaces;
using Quanero.SudoPrompt.Contracts.Models;
using System.Diagnostics;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace Quanero.ConnectUpdater.Utils;

/// <summary>
/// Windows-specific implementation of the updater utilities
/// </summary>
public class UpdaterUtilsWin : UpdaterUtilsBase
{
    private const string ConnectExeName = "Vallania Connect +.exe";
    /// <summary>
    /// Has no .exe suffix, unlike ConnectExeName, and is matched exactly against running process
    /// names.
    /// </summary>
    private const string ConnectManagerProcessName = "Vallania Connect + Manager";

    public UpdaterUtilsWin(
        ILogger<UpdaterUtilsWin> logger,
        IFileSystemHelper fileSystemHelper,
        IProcessHelper processHelper,
        ISystemInfo systemInfo,
        IApplicationPathHelper applicationPathHelper,
        IOptions<UpdaterConfigOptions> updaterOptions,
        ISudoPromptExecutor sudoPromptExecutor)
        : base(logger, fileSystemHelper, processHelper, systemInfo, applicationPathHelper, updaterOptions, sudoPromptExecutor)
    {
    }

    /// <summary>
    /// Gets the download directory for Windows
    /// </summary>
    public override string GetDownloadDirectory()
    {
        return DownloadConfig.DownloadDirectoryWin;
    }

    /// <summary>
    /// Gets the path to the downloaded MSI file
    /// </summary>
    public override string GetPackagePath()
    {
        var downloadDir = GetDownloadDirectory();
        return Path.Combine(downloadDir, InstallConfig.MsiFileName);
    }

    /// <summary>
    /// Runs the Windows MSI installer
    /// </summary>
    public override async Task<bool> RunInstallerAsync(string packagePath)
    {
        // Exceptions not handled in RunWindowsInstallerAsync end here as false with no kill or
        // relaunch. This includes TimeoutException, which has no clause there.
        try
        {
            Logger.LogInformation("Running installer for package: {PackagePath}", packagePath);
            var success = await RunWindowsInstallerAsync(packagePath);
            return success;
        }
        catch (Exception ex)
        {
            Logger.LogError(ex, "Exception running installer");
            return false;
        }
    }

    /// <summary>
    /// Runs the Windows MSI installer with elevation
    /// </summary>
    private async Task<bool> RunWindowsInstallerAsync(string msiPath)
    {
        Logger.LogInformation("Running Windows MSI installer with admin privileges via SudoPrompt: {MsiPath}", msiPath);

        // The CRLF puts the ERRORLEVEL check on its own line. cmd expands %ERRORLEVEL% when a line
        // is parsed, so on the msiexec line it would still hold the value from before msiexec ran.
        // 3010 is msiexec's success-with-restart-required code. Every other non-zero code passes
        // through unchanged.
        try
        {
            // Use msiexec with /qn /norestart to install silently.
            // Also, remap 3010 to 0 which means to treat exit code 3010 as success.
            var command = $"msiexec /i \"{msiPath}\" /qn /norestart\r\nif %ERRORLEVEL% EQU 3010 exit /b 0";

            var options = new SudoOptions
            {
                Name = "Vallania Connect +",
            };

            // Success is judged by msiexec's exit code (3010 remapped to 0 above): a non-zero
            // code takes the catch-all failure path below. Stderr output alone is only logged.
            var result = await SudoPromptExecutor.ExecAsync(command, options);
            if (result.ExitCode != 0)
            {
                throw new InvalidOperationException($"Installer exited with code {result.ExitCode}. Stderr: {result.Stderr}");
            }

            Logger.LogInformation("Installer completed successfully. Stdout: {Stdout}", result.Stdout);
            if (!string.IsNullOrEmpty(result.Stderr))
            {
                Logger.LogWarning("Installer stderr: {Stderr}", result.Stderr);
            }

            return true;
        }
        catch (InvalidOperationException ex) when (ex.Message.Contains("User did not grant permission"))
        {
            // User clicked "No" on the UAC elevation prompt
            Logger.LogWarning(ex, "User declined the UAC elevation prompt");
            // Must stay above the unfiltered InvalidOperationException clause. Both clauses kill
            // the manager, relaunch the main app and wait 5 seconds before returning false.
            KillConnectManagerAndRelaunchConnect();
            await Task.Delay(5000);
            return false;
        }
        catch (InvalidOperationException ex)
        {
            // Catch-all for other installer errors (e.g. msiexec failed)
            Logger.LogError(ex, "Installer failed with elevated execution error");
            KillConnectManagerAndRelaunchConnect();
            await Task.Delay(5000);
            return false;
        }
    }

    /// <summary>
    /// Launches Vallania Connect + Manager on Windows
    /// </summary>
    public override bool LaunchPelleMexManager()
    {
        try
        {
            // Get the manager exe path
            var managerExePath = ApplicationPathHelper.GetFolder(ApplicationFolder.PelleMexManager);

            // For the manager, GetFolder yields the executable path itself, so File.Exists is the
            // check and its directory becomes the working directory.
            if (!FileSystem.File.Exists(managerExePath))
            {
                Logger.LogWarning("Vallania Connect + Manager not found at {ManagerExePath}", managerExePath);
                return false;
            }
            
            Logger.LogInformation("Launching Vallania Connect + Manager with updater argument: {ManagerExePath}", managerExePath);
            var workingDirectory = Path.GetDirectoryName(managerExePath);
            // Use IProcessHelper.StartProcess to launch the manager
            var result = ProcessHelper.StartProcess(managerExePath, ["--updater"], workingDirectory);

            // A null result is the only launch-failure signal. The manager's exit code is never
            // awaited.
            if (result is not null)
            {
                Logger.LogInformation("Vallania Connect + Manager launched successfully");
                return true;
            }
            else
            {
                Logger.LogWarning("Failed to launch Vallania Connect + Manager");
                return false;
            }
        }
        catch (Exception ex)
        {
            Logger.LogError(ex, "Exception launching Vallania Connect + Manager");
            return false;
        }
    }

    /// <summary>
    /// Kills the Connect Plus Manager process and relaunches the Connect Plus app.
    /// Called when the installation is declined or fails.
    /// </summary>
    private void KillConnectManagerAndRelaunchConnect()
    {
        try
        {
            // Runs on refusal and on every other elevated-execution error. Early returns and
            // caught exceptions leave the manager killed without a relaunch. Exceptions are
            // swallowed, so the caller still returns false.
            Logger.LogInformation("User cancelled installation — killing Connect Plus Manager and relaunching Vallania Connect +");

            // Kill the running Connect Plus Manager process
            ProcessHelper.KillProcessesByExactName(ConnectManagerProcessName);

            // Relaunch the Connect Plus app
            var connectAppFolder = ApplicationPathHelper.GetFolder(ApplicationFolder.PelleMex);
            var connectExePath = Path.Combine(connectAppFolder, ConnectExeName);

            if (!FileSystem.File.Exists(connectExePath))
            {
                Logger.LogWarning("Vallania Connect + not found at {ConnectExePath}, skipping relaunch", connectExePath);
                return;
            }

            // With UseShellExecute, Process.Start can return null without failing, for example
            // when an existing process takes the request. A null result is therefore only logged.
            var relaunchInfo = new ProcessStartInfo()
            {
                FileName = connectExePath,
                UseShellExecute = true,
                WorkingDirectory = Path.GetDirectoryName(connectExePath),
            };

            var relaunchProcess = Process.Start(relaunchInfo);
            if (relaunchProcess is not null)
            {
                Logger.LogInformation("Vallania Connect + relaunched successfully");
            }
            else
            {
                Logger.LogWarning("Failed to relaunch Vallania Connect +");
            }
        }
        catch (Exception ex)
        {
            Logger.LogError(ex, "Exception during kill Connect Plus Manager and relaunch Connect Plus");
        }
    }
}
