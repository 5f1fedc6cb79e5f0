using Quanero.Sharable.Common.Enums;
using Quanero.Sharable.GrpcConfig;

namespace Quanero.IpcClient;

public class GrpcConnectionOptions : IGrpcConnectionOptions
{
    /// <summary>
    /// Leaves the initializer values: empty endpoint, empty secret key, UDS.
    /// </summary>
    public GrpcConnectionOptions()
    {
    }

    /// <summary>
    /// connectionEndPoint is a socket file path for UDS and a pipe name for NAMED_PIPE.
    /// </summary>
    public GrpcConnectionOptions(string connectionEndPoint, string secretKey, IPC_CHANNEL_TYPE channelType)
    {
        ConnectionEndPoint = connectionEndPoint;
        SecretKey = secretKey;
        ChannelType = channelType;
    }

    public string ConnectionEndPoint { get; } = string.Empty;
    public string SecretKey { get; } = string.Empty;
    public IPC_CHANNEL_TYPE ChannelType { get; } = IPC_CHANNEL_TYPE.UDS;
}
