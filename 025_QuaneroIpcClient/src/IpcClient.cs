/*
 * Wraps two gRPC clients, one for pings and one for fire-and-forget messages, over a single
 * channel held by the base class. PingServer can first rebuild the connection, channel and both
 * clients from the stored options, then sends an empty ping with a two-second limit. SendMessage
 * sends a type and data pair.
 */
namespace Quanero.IpcClient
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using static BaseGrpcServices.PingPong;
    using BaseGrpcServices;
    using GrpcServices;
    using Quanero.IpcClient.Interface;
    using Quanero.Sharable.GrpcConfig;
    using PingPongClient = BaseGrpcServices.PingPong.PingPongClient;


    public class IpcClient : BaseGrpcClient, IIpcClient
    {
        private BaseGrpcServices.PingPong.PingPongClient pingPongClient;
        private GrpcServices.FireAndForget.FireAndForgetClient fireAndForgetClient;
        private readonly IGrpcChannelFactory grpcChannelFactory;

        public IpcClient(IGrpcChannelFactory grpcChannelFactory, IGrpcConnectionOptions grpcConnectionOptions) : base(grpcChannelFactory, grpcConnectionOptions)
        {
            this.grpcChannelFactory = grpcChannelFactory;
            // Both clients share the channel, so they must be rebuilt together whenever it is
            // replaced.
            pingPongClient = new PingPongClient(grpcChannel);
            fireAndForgetClient = new GrpcServices.FireAndForget.FireAndForgetClient(grpcChannel);
        }

        public IpcClient() : this(new GrpcChannelFactory(), new GrpcConnectionOptions())
        {

        }

        public async Task PingServer(bool? refreshConnection)
        {
            // Only true triggers a refresh; null and false keep the current clients.
            if (refreshConnection == true)
            {
                RefreshClients();
            }

            var token = new CancellationTokenSource();
            // Without a reply within two seconds, the token cancels the pending ping.
            token.CancelAfter(TimeSpan.FromSeconds(2));
            await pingPongClient.PingAsync(new Empty(), cancellationToken: token.Token);
        }

        public async Task SendMessage(string type, string data)
        {
            var request = new FireAndForgetRequest()
            {
                Type = type,
                Data = data
            };
            // No token or deadline is passed, so this waits as long as the call runs.
            await fireAndForgetClient.FireAndForgetAsync(request);
        }

        private void RefreshClients()
        {
            // The old connection is cleaned up first, then the connection, channel and clients are
            // rebuilt in that order, each from the one before.
            grpcConnection.CleanUp();
            grpcConnection = grpcChannelFactory.CreateChannelConfig(grpcConnectionOptions.ChannelType, grpcConnectionOptions.ConnectionEndPoint);
            grpcChannel = grpcConnection.CreateChannel();

            pingPongClient = new PingPongClient(grpcChannel);
            fireAndForgetClient = new GrpcServices.FireAndForget.FireAndForgetClient(grpcChannel);
        }
    }
}
