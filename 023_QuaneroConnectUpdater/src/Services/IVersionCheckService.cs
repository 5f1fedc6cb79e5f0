/*
 * Supplies nullable update info, the download directory and file path, and an asynchronous file
 * checksum.
 */
using Quanero.ConnectUpdater.Actors.Messages;

namespace Quanero.ConnectUpdater.Services;

public interface IVersionCheckService
{
    Task<UpdaterMessages.ApplicationUpdateInfo?> GetApplicationUpdateInfoAsync();
    string GetDownloadDirectory();
    string GetDownloadFilePath();
    Task<string> CalculateFileChecksum(string filePath);
}
