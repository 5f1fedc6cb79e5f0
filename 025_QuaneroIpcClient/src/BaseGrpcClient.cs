using BaseGrpcServices;
using Grpc.Net.Client;
using Quanero.IpcClient.Interface;
using Quanero.Sharable.GrpcConfig;

namespace Quanero.IpcClient;

/// <summary>
/// Opens the channel to one local gRPC endpoint from its connection options and asks that endpoint
/// for access tokens.
/// </summary>
public abstract class BaseGrpcClient : IBaseGrpcClient
{
    protected IGrpcConnectionOptions grpcConnectionOptions;
    protected IGrpcConnection grpcConnection;
    protected GrpcChannel grpcChannel;

    protected BaseGrpcClient(IGrpcChannelFactory grpcChannelFactory, IGrpcConnectionOptions grpcConnectionOptions)
    {
        this.grpcConnectionOptions = grpcConnectionOptions;
        // The channel is built once, here, and shared by every call. The connection object stays
        // in a field for subclasses.
        grpcConnection = grpcChannelFactory.CreateChannelConfig(grpcConnectionOptions.ChannelType, grpcConnectionOptions.ConnectionEndPoint);
        grpcChannel = grpcConnection.CreateChannel();
    }

    public async Task<AccessResponse> RequestAccessToken(AccessRequest message)
    {
        // A new generated client per call just wraps the shared channel.
        return await new Access.AccessClient(grpcChannel).RequestAccessTokenAsync(message);
    }

    protected Task<AccessResponse> RequestAccessTokenWithAppVersion(string secretKey, string appVersion)
    {
        // The secret key and app version travel in one AccessRequest.
        return RequestAccessToken(new AccessRequest { SecretKey = secretKey, AppVersion = appVersion });
    }
}
