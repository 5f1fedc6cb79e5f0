/*
 * Contracts for building gRPC channels: a channel factory picks a connection config by IPC channel
 * type and endpoint, and that connection creates the channel and later cleans up.
 */
using Grpc.Net.Client;
using Quanero.Sharable.Common.Enums;

namespace Quanero.IpcClient.Interface
{
    public interface IBaseGrpcClient
    {
        Task<BaseGrpcServices.AccessResponse> RequestAccessToken(BaseGrpcServices.AccessRequest message);
    }

    public interface IChannelProvider
    {
        GrpcChannel CreateChannel(string connectionEndPoint);
    }

    public interface IGrpcChannelFactory
    {
        IGrpcConnection CreateChannelConfig(IPC_CHANNEL_TYPE channelType, string connectionEndPoint);
    }

    public interface IGrpcConnection
    {
        GrpcChannel CreateChannel();
        void CleanUp();
    }
}
