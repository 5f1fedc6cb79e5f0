using Quanero.ConnectUpdater.Configuration;
using Quanero.ConnectUpdater.Configuration.Options;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.SudoPrompt.Contracts.Interfaces;
using Quanero.SudoPrompt.Contracts.Models;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace Quanero.ConnectUpdater.Utils;

/// <summary>
/// macOS-specific implementation of the updater utilities
/// </summary>
public class UpdaterUtilsMac : UpdaterUtilsBase
{
    private const string ConnectManagerAppName = "Vallania Connect + Manager.app";
    private const string ConnectAppName = "Vallania Connect +.app";
    private const string ConnectManagerProcessName = "Vallania Connect + Manager";
    private const string BashPath = "/bin/bash";

    public UpdaterUtilsMac(
        ILogger<UpdaterUtilsMac> logger,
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
    /// Gets the download directory for macOS
    /// </summary>
    public override string GetDownloadDirectory()
    {
        return DownloadConfig.DownloadDirectoryMac;
    }

    /// <summary>
    /// Gets the path to the downloaded PKG file
    /// </summary>
    public override string GetPackagePath()
    {
        var downloadDir = GetDownloadDirectory();
        return Path.Combine(downloadDir, InstallConfig.PkgFileName);
    }

    /// <summary>
    /// Runs the macOS PKG installer
    /// </summary>
    public override async Task<bool> RunInstallerAsync(string packagePath)
    {
        // Any exception not handled inside RunMacInstallerAsync ends here as false. On this path
        // the manager is not killed and the main app is not relaunched.
        try
        {
            Logger.LogInformation("Running installer for package: {PackagePath}", packagePath);
            var success = await RunMacInstallerAsync(packagePath);
            return success;
        }
        catch (Exception ex)
        {
            Logger.LogError(ex, "Exception running installer");
            return false;
        }
    }

    /// <summary>
    /// Runs the macOS PKG installer using /usr/sbin/installer with administrator privileges
    /// via SudoPrompt.
    /// </summary>
    private async Task<bool> RunMacInstallerAsync(string pkgPath)
    {
        Logger.LogInformation("Running Mac PKG installer with admin privileges via SudoPrompt: {PkgPath}", pkgPath);

        // The package path is single-quoted so spaces in the download directory do not split it.
        // The -target / option installs onto the boot volume.
        try
        {
            // Use full path to the 'installer' executable for security and reliability
            var command = $"/usr/sbin/installer -pkg {QuoteForShell(pkgPath)} -target /";

            var options = new SudoOptions
            {
                Name = "Vallania Connect +",
                Icns = "/Applications/Vallania Connect +/Vallania Connect +.app/Contents/Resources/electron.icns"
            };

            // Success is judged by the installer's exit code: a non-zero code takes the catch-all
            // failure path below. Output on stderr alone is logged as a warning and does not make
            // the install fail.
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
            // User clicked "Don't Allow" on the macOS elevation prompt
            Logger.LogWarning("User cancelled the authentication dialog");
            // This filtered clause must stay above the unfiltered InvalidOperationException
            // clause, which would otherwise treat the refusal as a generic failure. All three
            // failure paths do the same cleanup and 5-second wait before returning false.
            KillConnectManagerAndRelaunchConnect();
            await Task.Delay(5000);
            return false;
        }
        catch (TimeoutException ex)
        {
            // Authorization dialog timed out
            Logger.LogError(ex, "macOS authorization dialog timed out");
            KillConnectManagerAndRelaunchConnect();
            await Task.Delay(5000);
            return false;
        }
        catch (InvalidOperationException ex)
        {
            // Catch-all for other installer errors
            Logger.LogError(ex, "Installer failed with elevated execution error");
            KillConnectManagerAndRelaunchConnect();
            await Task.Delay(5000);
            return false;
        }
    }

    /// <summary>
    /// Launches Vallania Connect + Manager on macOS
    /// </summary>
    public override bool LaunchPelleMexManager()
    {
        try
        {
            // Get the manager app path
            var managerAppPath = ApplicationPathHelper.GetFolder(ApplicationFolder.PelleMexManager);

            // An app bundle is a directory on macOS, so Directory.Exists, not File.Exists, checks
            // for it.
            if (!FileSystem.Directory.Exists(managerAppPath))
            {
                Logger.LogWarning("Vallania Connect + Manager not found at {ManagerAppPath}", managerAppPath);
                return false;
            }

            // Copy the manager app to the Applications folder
            var applicationsFolder = ApplicationPathHelper.GetFolder(ApplicationFolder.Applications);
            // Despite its name, this target lies in the Applications folder. The manager is
            // launched from this copy, never from its source folder.
            var tempAppPath = Path.Combine(applicationsFolder, ConnectManagerAppName);

            Logger.LogInformation(
                "Copying Vallania Connect + Manager from {ManagerAppPath} to temp path {TempAppPath} and launching with updater argument",
                managerAppPath, tempAppPath);

            // Copy the Connect + Manager app to /Applications using ditto
            var preserveSecurityArgs = $"-c \"ditto {QuoteForShell(managerAppPath)} {QuoteForShell(tempAppPath)}\"";
            // ditto keeps permissions, extended attributes and symbolic links inside the bundle.
            // If the copy fails, the method returns before any launch is attempted.
            var (copyExitCode, copyStdout, copyStderr) = ProcessHelper.ExecProcess(BashPath, preserveSecurityArgs);

            if (copyExitCode != 0)
            {
                Logger.LogWarning("Failed to copy Vallania Connect + Manager to temp. Exit code: {ExitCode}, Output: {Output}, Error: {Error}",
                    copyExitCode, copyStdout, copyStderr);
                return false;
            }

            // Get the currently logged-in user
            var getUserCommand = $"-c \"stat -f '%Su' /dev/console\"";
            // The owner of /dev/console is the user at the graphical login, which can differ from
            // the account running this process.
            var (userExitCode, loggedInUser, userError) = ProcessHelper.ExecProcess(BashPath, getUserCommand);
            // The output ends with a newline. Without Trim, "user\n" would go to id -u and sudo
            // -iu and match no account.
            loggedInUser = loggedInUser?.Trim();

            if (userExitCode != 0 || string.IsNullOrEmpty(loggedInUser))
            {
                Logger.LogWarning("Failed to determine logged-in user. Exit code: {ExitCode}, Error: {Error}",
                    userExitCode, userError);
                return false;
            }

            // Get the user's UID
            var getUidCommand = $"-c \"id -u {QuoteForShell(loggedInUser)}\"";
            // launchctl asuser takes the numeric UID, not the user name.
            var (uidExitCode, uid, uidError) = ProcessHelper.ExecProcess(BashPath, getUidCommand);
            uid = uid?.Trim();

            if (uidExitCode != 0 || string.IsNullOrEmpty(uid))
            {
                Logger.LogWarning("Failed to get UID for user {User}. Exit code: {ExitCode}, Error: {Error}",
                    loggedInUser, uidExitCode, uidError);
                return false;
            }

            // Launch the manager with --updater argument using launchctl asuser and sudo
            // This ensures the app launches with GUI access and main user permissions
            var launchCommand = $"-c \"launchctl asuser {uid} sudo -iu {QuoteForShell(loggedInUser)} open {QuoteForShell(tempAppPath)} --args --updater\"";
            // --args hands --updater to the app itself rather than to open.
            var (launchExitCode, launchOutput, launchError) = ProcessHelper.ExecProcess(BashPath, launchCommand);

            Logger.LogInformation("Launch exit code: {ExitCode}, output: {Output}, error: {Error}",
                launchExitCode, launchOutput, launchError);

            // Only open's exit code is checked. It shows whether the launch request was accepted,
            // not whether the manager stays running.
            return launchExitCode == 0;
        }
        catch (Exception ex)
        {
            Logger.LogError(ex, "Exception launching Vallania Connect + Manager");
            return false;
        }
    }

    /// <summary>
    /// Kills the Connect Plus Manager process and relaunches the Connect Plus app on macOS.
    /// Called when the installation is cancelled or fails.
    /// </summary>
    private void KillConnectManagerAndRelaunchConnect()
    {
        // Runs on refusal, timeout and any other elevated-execution error. Each early return
        // leaves the manager killed and the main app not relaunched. Exceptions are logged and
        // swallowed, so the caller still returns false.
        try
        {
            Logger.LogInformation("User cancelled installation — killing Connect Plus Manager and relaunching Vallania Connect +");

            // Kill the running Connect Plus Manager process (exact match to avoid killing unintended processes)
            ProcessHelper.KillProcessesByExactName(ConnectManagerProcessName);
            Logger.LogInformation("Killed Vallania Connect + Manager process");

            // Relaunch the Connect Plus app
            var connectAppFolder = ApplicationPathHelper.GetFolder(ApplicationFolder.PelleMex);
            var connectAppPath = Path.Combine(connectAppFolder, ConnectAppName);

            // When the bundle is missing, the relaunch is skipped but the manager stays killed.
            if (!FileSystem.Directory.Exists(connectAppPath))
            {
                Logger.LogWarning("Vallania Connect + app not found at {ConnectAppPath}, skipping relaunch", connectAppPath);
                return;
            }

            // Get the currently logged-in user
            var getUserCommand = $"-c \"stat -f '%Su' /dev/console\"";
            var (userExitCode, loggedInUser, userError) = ProcessHelper.ExecProcess(BashPath, getUserCommand);
            loggedInUser = loggedInUser?.Trim();

            if (userExitCode != 0 || string.IsNullOrEmpty(loggedInUser))
            {
                Logger.LogWarning("Failed to determine logged-in user for relaunch. Exit code: {ExitCode}, Error: {Error}",
                    userExitCode, userError);
                return;
            }

            // Get the user's UID
            var getUidCommand = $"-c \"id -u {QuoteForShell(loggedInUser)}\"";
            var (uidExitCode, uid, uidError) = ProcessHelper.ExecProcess(BashPath, getUidCommand);
            uid = uid?.Trim();

            if (uidExitCode != 0 || string.IsNullOrEmpty(uid))
            {
                Logger.LogWarning("Failed to get UID for user {User} for relaunch. Exit code: {ExitCode}, Error: {Error}",
                    loggedInUser, uidExitCode, uidError);
                return;
            }

            // Uses the same user and UID lookup as the manager launch. There is no --args here, so
            // the main app starts without the updater flag.
            var launchCommand = $"-c \"launchctl asuser {uid} sudo -iu {QuoteForShell(loggedInUser)} open {QuoteForShell(connectAppPath)}\"";
            var (launchExitCode, launchOutput, launchError) = ProcessHelper.ExecProcess(BashPath, launchCommand);

            if (launchExitCode == 0)
            {
                Logger.LogInformation("Vallania Connect + relaunched successfully");
            }
            else
            {
                Logger.LogWarning("Failed to relaunch Vallania Connect +. Exit code: {ExitCode}, Output: {Output}, Error: {Error}",
                    launchExitCode, launchOutput, launchError);
            }
        }
        catch (Exception ex)
        {
            Logger.LogError(ex, "Exception during kill Connect Plus Manager and relaunch Connect Plus");
        }
    }

    /// <summary>
    /// Wraps a value in single quotes so the shell treats it as a single literal argument
    /// </summary>
    private static string QuoteForShell(string value)
    {
        // Each embedded single quote becomes '\'' (close the quote, add an escaped quote, reopen):
        // it's becomes 'it'\''s'. Null gives '', an empty argument.
        return "'" + (value ?? string.Empty).Replace("'", "'\\''") + "'";
    }
}
