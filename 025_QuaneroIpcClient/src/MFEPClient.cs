/*
 * Calls the MFEP gRPC services for elevation, plugin and cleanup operations over one channel that
 * the base client sets up from the MFEP connection options. Before each elevation or plugin call
 * it requests a fresh access token, using the configured secret key and the build version, and
 * writes that token into the outgoing message. The cleanup call forwards its message as given.
 */
using Quanero.IpcClient.Interface;
using Quanero.Sharable.Common.Interface;
using Quanero.Sharable.GrpcConfig;
using MFEPGrpcServices;
using static MFEPGrpcServices.Elevation;
using static MFEPGrpcServices.Plugin;
using static MFEPGrpcServices.Cleanup;

namespace Quanero.IpcClient;

public class MFEPClient : BaseGrpcClient, IMFEPClient
{
    private readonly ElevationClient elevationClient;
    private readonly PluginClient pluginClient;
    private readonly CleanupClient cleanupClient;
    private readonly IBuildInfo buildInfo;

    /// <summary>
    /// All three service stubs are built on the same base channel, so they share one connection and
    /// its settings.
    /// </summary>
    public MFEPClient(IGrpcChannelFactory grpcChannelFactory, IGrpcConnectionOptionsProvider optionsProvider, IBuildInfo buildInfo) : base(grpcChannelFactory, optionsProvider.GetMFEPOptions())
    {
        elevationClient = new ElevationClient(grpcChannel);
        pluginClient = new PluginClient(grpcChannel);
        cleanupClient = new CleanupClient(grpcChannel);
        this.buildInfo = buildInfo;
    }

    public async Task<PluginActionResponse> PerformActionOnPlugin(RequestPluginAction msg)
    {
        msg.AccessToken = await GetAccessToken();
        return await pluginClient.PerformActionOnPluginAsync(msg);
    }

    public async Task<ResponseInstallPkg> InstallPkg(RequestInstallPkg msg)
    {
        msg.AccessToken = await GetAccessToken();
        return await elevationClient.InstallPkgAsync(msg);
    }

    public async Task<CreatePlistResponse> CreatePlist(RequestCreatePlist msg)
    {
        msg.AccessToken = await GetAccessToken();
        return await elevationClient.CreatePlistAsync(msg);
    }

    public async Task<ResponseUninstallationCleanup> PerformUninstallationCleanup(RequestUninstallationCleanup msg)
    {
        return await cleanupClient.UninstallCleanupAsync(msg);
    }

    /// <summary>
    /// A new token is requested on each call and nothing is cached, so every elevation or plugin
    /// operation makes two round trips.
    /// </summary>
    private async Task<string> GetAccessToken()
    {
        var response = await RequestAccessTokenWithAppVersion(grpcConnectionOptions.SecretKey, buildInfo.Version);
        return response.AccessToken;
    }
}
