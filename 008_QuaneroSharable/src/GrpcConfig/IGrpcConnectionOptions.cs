/*
 * Endpoint, secret key and IPC channel type needed to open one gRPC connection.
 */
using Quanero.Sharable.Common.Enums;

namespace Quanero.Sharable.GrpcConfig;

public interface IGrpcConnectionOptions
{
    string ConnectionEndPoint { get; }
    string SecretKey { get; }
    IPC_CHANNEL_TYPE ChannelType { get; }
}
