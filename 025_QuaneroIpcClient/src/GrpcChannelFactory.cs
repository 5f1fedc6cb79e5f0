using System.IO.Pipes;
using System.Net.Sockets;
using Grpc.Net.Client;
using Quanero.IpcClient.Interface;
using Quanero.Sharable.Common.Enums;

namespace Quanero.IpcClient;

/// <summary>
/// Builds the connection for a channel type: a Unix domain socket (macOS) or a named pipe
/// (Windows); gRPC runs over HTTP/2 without TLS on either.
/// </summary>
public class GrpcChannelFactory : IGrpcChannelFactory
{
    public IGrpcConnection CreateChannelConfig(IPC_CHANNEL_TYPE channelType, string connectionEndPoint)
    {
        return channelType switch
        {
            IPC_CHANNEL_TYPE.UDS => new GrpcConnection(connectionEndPoint, async (endPoint, cancellationToken) =>
            {
                // Unix domain sockets take ProtocolType.Unspecified.
                var socket = new Socket(AddressFamily.Unix, SocketType.Stream, ProtocolType.Unspecified);
                try
                {
                    await socket.ConnectAsync(new UnixDomainSocketEndPoint(endPoint), cancellationToken);
                    // With ownsSocket true, disposing the stream also closes the socket.
                    return new NetworkStream(socket, true);
                }
                catch
                {
                    // A failed connect disposes the socket so its handle is not held. Rethrowing
                    // lets the HTTP handler see the failure.
                    socket.Dispose();
                    throw;
                }
            }),
            IPC_CHANNEL_TYPE.NAMED_PIPE => new GrpcConnection(connectionEndPoint, async (endPoint, cancellationToken) =>
            {
                // "." means the local machine. PipeOptions.Asynchronous lets the async connect and
                // I/O run without blocking a thread.
                var pipe = new NamedPipeClientStream(".", endPoint, PipeDirection.InOut, PipeOptions.Asynchronous);
                try
                {
                    await pipe.ConnectAsync(cancellationToken);
                    return pipe;
                }
                catch
                {
                    pipe.Dispose();
                    throw;
                }
            }),
            _ => throw new NotSupportedException()
        };
    }
}

/// <summary>
/// One channel over a local transport; CleanUp disposes the channel it created.
/// </summary>
public class GrpcConnection : IGrpcConnection
{
    private readonly string connectionEndPoint;
    private readonly Func<string, CancellationToken, ValueTask<Stream>> connect;
    private GrpcChannel? channel;

    public GrpcConnection(string connectionEndPoint, Func<string, CancellationToken, ValueTask<Stream>> connect)
    {
        this.connectionEndPoint = connectionEndPoint;
        this.connect = connect;
    }

    public GrpcChannel CreateChannel()
    {
        var handler = new SocketsHttpHandler
        {
            ConnectCallback = (_, cancellationToken) => connect(connectionEndPoint, cancellationToken)
        };
        // The host in this address is never dialled, because ConnectCallback always opens the
        // local endpoint. The "http" scheme means HTTP/2 without TLS.
        channel = GrpcChannel.ForAddress("http://localhost", new GrpcChannelOptions { HttpHandler = handler });
        return channel;
    }

    public void CleanUp()
    {
        // Nulling the field makes a second CleanUp a no-op.
        channel?.Dispose();
        channel = null;
    }
}
