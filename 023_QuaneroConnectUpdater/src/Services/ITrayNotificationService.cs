/*
 * Tray notification contract covering an available update, a finished or failed download, general
 * errors, and install success or failure.
 */
using Quanero.ConnectUpdater.Models;

namespace Quanero.ConnectUpdater.Services;

public interface ITrayNotificationService
{
    void NotifyUpdateAvailable(UpdateAvailableNotification notification);
    void NotifyDownloadComplete(DownloadCompleteNotification notification);
    void NotifyDownloadError(string errorMessage, string version);
    void NotifyError(string errorMessage);
    void NotifyInstallSuccess();
    void NotifyInstallFailure(string errorMessage);
}
