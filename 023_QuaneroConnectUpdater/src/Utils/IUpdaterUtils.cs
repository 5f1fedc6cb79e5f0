/*
 * Helpers for the update flow: download directory, unzipping with a bool result, package path,
 * stopping processes, running the installer, launching an app and the version URL.
 */
namespace Quanero.ConnectUpdater.Utils;

public interface IUpdaterUtils
{
    string GetDownloadDirectory();
    bool UnzipFile(string zipPath, string destinationDir);
    string GetPackagePath();
    void KillRunningProcesses();
    Task<bool> RunInstallerAsync(string packagePath);
    bool LaunchPelleMexManager();
    string GetVersionUrl();
}
