/*
 * Contract for telling the tray process about update state, download results and install results;
 * each response type is nullable, so a call can yield null.
 */
using TrayGrpcServices;

namespace Quanero.IpcClient.Interface;

public interface ITrayClient : IBaseGrpcClient
{
    Task<UpdateNotificationResponse?> NotifyUpdateStateAsync(UpdateState updateState);

    Task<UpdateNotificationResponse?> NotifyUpdateDownloadResponseAsync(UpdateDownloadResponse updateDownloadResponse);

    Task<UpdateNotificationResponse?> NotifyUpdateInstallResponseAsync(UpdateInstallResponse updateInstallResponse);
}
