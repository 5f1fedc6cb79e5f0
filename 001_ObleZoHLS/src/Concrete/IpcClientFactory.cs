/*
 * Builds IPC clients for two endpoints, the tray and the FontIO service. Each Create method asks
 * the options provider for that endpoint's connection options and passes them, with the shared
 * channel factory, to a new IpcClient. The two methods differ only in which options getter they
 * call. Nothing is cached, so every call returns a fresh client.
 */
using Quanero.IpcClient.Interface;
using ObleZo.HLS.Abstract;
using Quanero.Sharable.GrpcConfig;
using Quanero.IpcClient;

namespace ObleZo.HLS.Concrete
{
    public class IpcClientFactory : IIpcClientFactory
    {
        /// <summary>
        /// One channel factory, injected once, is shared by every client this factory creates.
        /// </summary>
        private readonly IGrpcChannelFactory grpcChannelFactory;
        private readonly IGrpcConnectionOptionsProvider grpcConnectionOptionsProvider;

        public IpcClientFactory(
            IGrpcChannelFactory grpcChannelFactory,
            IGrpcConnectionOptionsProvider grpcConnectionOptionsProvider)
        {
            this.grpcChannelFactory = grpcChannelFactory;
            this.grpcConnectionOptionsProvider = grpcConnectionOptionsProvider;
        }

        /// <summary>
        /// Opens grpc connection with mosaic tray
        /// </summary>
        /// <returns>Ipc client class to invoke methods</returns>
        public IIpcClient CreateTrayClient()
        {
            IGrpcConnectionOptions grpcConnectionOptions = grpcConnectionOptionsProvider.GetTrayOptions();
            return new Quanero.IpcClient.IpcClient(grpcChannelFactory, grpcConnectionOptions);
        }

        /// <summary>
        /// Opens grpc connection with FontIO service
        /// </summary>
        /// <returns>Ipc client class to invoke methods</returns>
        public IIpcClient CreateFontIoClient()
        {
            IGrpcConnectionOptions grpcConnectionOptions = grpcConnectionOptionsProvider.GetFontIOOptions();
            return new Quanero.IpcClient.IpcClient(grpcChannelFactory, grpcConnectionOptions);
        }
    }
}
