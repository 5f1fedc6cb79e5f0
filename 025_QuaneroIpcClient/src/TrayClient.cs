/*
 * Sends update notifications to the tray process over gRPC. Each notify method first builds a
 * token that cancels after the timeout. It then requests an access token with the configured
 * secret key, stores it in the outgoing message, and makes the call with that cancellation token.
 * Any exception, including a timeout or a failed token request, makes the method return null
 * instead of throwing.
 */
using System;
using Quanero.IpcClient.Interface;
using Quanero.Sharable.GrpcConfig;
using TrayGrpcServices;
using static TrayGrpcServices.UpdateNotificationService;
using BaseGrpcServices;

namespace Quanero.IpcClient;

public class TrayClient : BaseGrpcClient, ITrayClient
{
    private readonly UpdateNotificationServiceClient updaterClient;
    private readonly int timeoutToWaitForGrpcResponse = 120000; //120000ms -> 2 minutes

    public TrayClient(IGrpcChannelFactory grpcChannelFactory, IGrpcConnectionOptionsProvider optionsProvider) : base(grpcChannelFactory, optionsProvider.GetTrayOptions())
    {
        updaterClient = new UpdateNotificationService.UpdateNotificationServiceClient(grpcChannel);
    }

    public async Task<UpdateNotificationResponse?> NotifyUpdateStateAsync(UpdateState updateState)
    {
        try
        {
            // The timeout is passed only to the notification call, not to the access token
            // request.
            CancellationToken token = GetCancellationTokenForNetworkCall();
            updateState.AccessToken = await GetAccessToken();
            return await updaterClient.NotifyUpdateStateAsync(updateState, null, null, token);
        }
        catch (Exception)
        {
            // Callers must treat null as not delivered, because the exception itself is discarded.
            return null;
        }

    }

    public async Task<UpdateNotificationResponse?> NotifyUpdateDownloadResponseAsync(UpdateDownloadResponse updateDownloadResponse)
    {
        try
        {
            CancellationToken token = GetCancellationTokenForNetworkCall();
            updateDownloadResponse.AccessToken = await GetAccessToken();
            return await updaterClient.NotifyUpdateDownloadResponseAsync(updateDownloadResponse, null, null, token);
        }
        catch (Exception)
        {
            return null;
        }
    }

    public async Task<UpdateNotificationResponse?> NotifyUpdateInstallResponseAsync(UpdateInstallResponse updateInstallResponse)
    {
        try
        {
            CancellationToken token = GetCancellationTokenForNetworkCall();
            updateInstallResponse.AccessToken = await GetAccessToken();
            return await updaterClient.NotifyUpdateInstallResponseAsync(updateInstallResponse, null, null, token);
        }
        catch (Exception)
        {
            return null;
        }
    }

    /// <summary>
    /// Each call gets its own source, so one call's timeout never affects another.
    /// </summary>
    private CancellationToken GetCancellationTokenForNetworkCall()
    {
        CancellationTokenSource cancelTokenSource = new();
        cancelTokenSource.CancelAfter(timeoutToWaitForGrpcResponse);
        return cancelTokenSource.Token;
    }

    /// <summary>
    /// Tokens are not cached, so every notification makes its own access token request first.
    /// </summary>
    private async Task<string> GetAccessToken()
    {
        var response = await RequestAccessToken(new AccessRequest { SecretKey = grpcConnectionOptions.SecretKey });
        return response.AccessToken;
    }
}
