/*
 * Builds IIpcClient instances for the tray, font IO, thin client service and thin client CLI
 * endpoints. Each create method asks the options provider for that endpoint's connection options.
 * It then wraps them, with the one shared channel factory, in a new IpcClient, so callers get a
 * separate client on every call rather than a cached one.
 */
using Quanero.IpcClient.Interface;
using Quanero.Sharable.GrpcConfig;

namespace Quanero.IpcClient;

public class IpcClientFactory : IIpcClientFactory
{
    private readonly IGrpcChannelFactory grpcChannelFactory;
    private readonly IGrpcConnectionOptionsProvider grpcConnectionOptionsProvider;

    public IpcClientFactory(IGrpcChannelFactory grpcChannelFactory, IGrpcConnectionOptionsProvider grpcConnectionOptionsProvider)
    {
        this.grpcChannelFactory = grpcChannelFactory;
        this.grpcConnectionOptionsProvider = grpcConnectionOptionsProvider;
    }

    /// <summary>
    /// Options are fetched again on every call, so a client created later uses whatever the
    /// provider returns at that time.
    /// </summary>
    public IIpcClient CreateTrayClient()
    {
        IGrpcConnectionOptions trayConnOptions = grpcConnectionOptionsProvider.GetTrayOptions();
        return new IpcClient(grpcChannelFactory, trayConnOptions);
    }

    public IIpcClient CreateFontIoClient()
    {
        IGrpcConnectionOptions fontIoConnOptions = grpcConnectionOptionsProvider.GetFontIOOptions();
        return new IpcClient(grpcChannelFactory, fontIoConnOptions);
    }

    public IIpcClient CreateThincClientServiceClient()
    {
        IGrpcConnectionOptions thinClientSvcConnOptions = grpcConnectionOptionsProvider.GetThinClientServiceOptions();
        return new IpcClient(grpcChannelFactory, thinClientSvcConnOptions);
    }

    public IIpcClient CreateThinClientCliClient()
    {
        IGrpcConnectionOptions thinClientCliConnOptions = grpcConnectionOptionsProvider.GetThinClientCliOptions();
        return new IpcClient(grpcChannelFactory, thinClientCliConnOptions);
    }
}
