using System.IO.Compression;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Quanero.ConnectUpdater.Configuration.Options;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.SudoPrompt.Contracts.Interfaces;

namespace Quanero.ConnectUpdater.Utils;

/// <summary>
/// Base class providing shared low-level updater utilities.
/// </summary>
public abstract class UpdaterUtilsBase : IUpdaterUtils
{
    /// <summary>
    /// Shared by platform subclasses, which supply download paths, installer and app launch.
    /// </summary>
    private readonly UpdaterConfigOptions _config;
    private readonly UpdateServerConfigOptions _updateServerConfig;

    /// <summary>
    /// Initializes shared updater dependencies.
    /// </summary>
    /// <param name="logger">Logger instance.</param>
    /// <param name="fileSystemHelper">File system helper.</param>
    /// <param name="processHelper">Process helper.</param>
    /// <param name="systemInfo">System metadata helper.</param>
    /// <param name="applicationPathHelper">Application path helper.</param>
    /// <param name="updaterOptions">The updater options containing download and install configurations.</param>
    /// <param name="sudoPromptExecutor">Elevated command executor.</param>
    protected UpdaterUtilsBase(
        ILogger<UpdaterUtilsBase> logger,
        IFileSystemHelper fileSystemHelper,
        IProcessHelper processHelper,
        ISystemInfo systemInfo,
        IApplicationPathHelper applicationPathHelper,
        IOptions<UpdaterConfigOptions> updaterOptions,
        ISudoPromptExecutor sudoPromptExecutor)
    {
        _config = updaterOptions?.Value ?? throw new ArgumentNullException(nameof(updaterOptions));
        // Also throws if the UpdateServer section is null, naming updaterOptions as the argument.
        _updateServerConfig = updaterOptions?.Value?.UpdateServer ?? throw new ArgumentNullException(nameof(updaterOptions));
        Logger = logger ?? throw new ArgumentNullException(nameof(logger));
        FileSystemHelper = fileSystemHelper ?? throw new ArgumentNullException(nameof(fileSystemHelper));
        ProcessHelper = processHelper ?? throw new ArgumentNullException(nameof(processHelper));
        SystemInfo = systemInfo ?? throw new ArgumentNullException(nameof(systemInfo));
        ApplicationPathHelper = applicationPathHelper ?? throw new ArgumentNullException(nameof(applicationPathHelper));
        SudoPromptExecutor = sudoPromptExecutor ?? throw new ArgumentNullException(nameof(sudoPromptExecutor));
    }

    /// <summary>Gets the logger.</summary>
    protected ILogger<UpdaterUtilsBase> Logger { get; }

    /// <summary>Gets the file system helper.</summary>
    protected IFileSystemHelper FileSystemHelper { get; }

    /// <summary>Gets the file system abstraction.</summary>
    protected System.IO.Abstractions.IFileSystem FileSystem => FileSystemHelper.FileSystem;

    /// <summary>Gets the process helper.</summary>
    protected IProcessHelper ProcessHelper { get; }

    /// <summary>Gets the system info helper.</summary>
    protected ISystemInfo SystemInfo { get; }

    /// <summary>Gets the application path helper.</summary>
    protected IApplicationPathHelper ApplicationPathHelper { get; }

    /// <summary>Gets the sudo prompt executor.</summary>
    protected ISudoPromptExecutor SudoPromptExecutor { get; }

    /// <summary>Gets the download configuration options.</summary>
    protected DownloadConfigOptions DownloadConfig => _config.Download;

    /// <summary>Gets the install configuration options.</summary>
    protected InstallConfigOptions InstallConfig => _config.Install;

    /// <summary>
    /// Extracts a zip file to the specified directory.
    /// </summary>
    /// <param name="zipPath">Path to the zip file.</param>
    /// <param name="destinationDir">Destination directory.</param>
    /// <returns>True if the archive was extracted successfully; otherwise, false.</returns>
    public bool UnzipFile(string zipPath, string destinationDir)
    {
        // Returns false instead of throwing on any failure. Files extracted before the failure
        // stay on disk.
        try
        {
            // Normalized once so each entry's full path can be compared to it by plain prefix.
            var destinationRoot = Path.GetFullPath(destinationDir);

            using var archive = ZipFile.OpenRead(zipPath);
            foreach (var entry in archive.Entries)
            {
                // Directory entries have an empty Name and are skipped. Their folders are created
                // only when a file under them is extracted, so empty folders are not recreated.
                if (string.IsNullOrEmpty(entry.Name)) continue;

                var sanitizedEntryName = entry.FullName.Replace("..", string.Empty, StringComparison.Ordinal);
                var targetPath = Path.Combine(destinationRoot, sanitizedEntryName);
                var fullTargetPath = Path.GetFullPath(targetPath);

                // The trailing separator is required: without it, a sibling such as "out2" would
                // pass a prefix check for "out". The comparison is ordinal and case-sensitive.
                if (!fullTargetPath.StartsWith(destinationRoot + Path.DirectorySeparatorChar, StringComparison.Ordinal) &&
                    !fullTargetPath.Equals(destinationRoot, StringComparison.Ordinal))
                {
                    Logger.LogWarning("Skipping potentially malicious archive entry: {EntryName}", entry.FullName);
                    // An entry that resolves outside the destination is skipped, and the rest of
                    // the archive is still extracted.
                    continue;
                }

                var targetDirectory = Path.GetDirectoryName(fullTargetPath);
                if (!string.IsNullOrEmpty(targetDirectory))
                {
                    FileSystemHelper.CreateDirectoryIfNotExists(targetDirectory);
                }
                // Existing files are replaced, so re-extracting over an earlier unpack is allowed.
                entry.ExtractToFile(fullTargetPath, overwrite: true);
            }

            return true;
        }
        catch (Exception ex)
        {
            Logger.LogError(ex, "Error unzipping file");
            return false;
        }
    }

    /// <summary>
    /// Kills all running Vallania Connect + processes.
    /// </summary>
    public void KillRunningProcesses()
    {
        Logger.LogInformation("Killing running Vallania processes...");
        try
        {
            // Only processes with exactly this name are targeted; similarly named processes are
            // left running.
            ProcessHelper.KillProcessesByExactName("Vallania Connect +");
            Logger.LogInformation("Killed Vallania Connect + processes");
        }
        catch (Exception ex)
        {
            // Failure is logged and swallowed, so the caller goes on to install even if the app
            // could not be closed.
            Logger.LogWarning(ex, "Failed to kill Vallania Connect + (may not be running)");
        }
    }

    /// <summary>
    /// Gets the version URL from configuration.
    /// </summary>
    /// <returns>The full URL to the version endpoint.</returns>
    public string GetVersionUrl()
    {
        // Returned as configured; nothing here checks that it is a valid URL.
        return _updateServerConfig.VersionUrl;
    }

    /// <summary>
    /// Gets the download directory path.
    /// </summary>
    /// <returns>The download directory path.</returns>
    public abstract string GetDownloadDirectory();

    /// <summary>
    /// Gets the full path to the package file.
    /// </summary>
    /// <returns>The full path to the downloaded package file.</returns>
    public abstract string GetPackagePath();

    /// <summary>
    /// Runs the installer package.
    /// </summary>
    /// <param name="packagePath">Path to the installer package.</param>
    /// <returns>True if the install process started successfully; otherwise, false.</returns>
    public abstract Task<bool> RunInstallerAsync(string packagePath);

    /// <summary>
    /// Launches Vallania Connect Manager.
    /// </summary>
    /// <returns>True if the app was launched successfully; otherwise, false.</returns>
    public abstract bool LaunchPelleMexManager();
}
