using Quanero.Sharable.Common.Enums;
using Quanero.Sharable.Common.Interface;
using Quanero.Sharable.GrpcConfig;
using Quanero.Sharable.NamedPipeOptions;
using Quanero.Sharable.SocketOptions;

namespace Quanero.IpcClient;

/// <summary>
/// Endpoint of each cooperating app: a Unix socket in the sockets folder on macOS, a named pipe with
/// the user's prefix on Windows. The privileged helper (MFEP) listens in the system folder, the
/// others in the user's.
/// </summary>
public class GrpcConnectionOptionsProvider : IGrpcConnectionOptionsProvider
{
    private readonly ISystemInfo systemInfo;
    private readonly ISocketOptions socketOptions;
    private readonly INamedPipeOptions namedPipeOptions;

    public GrpcConnectionOptionsProvider(ISystemInfo systemInfo, ISocketOptions socketOptions, INamedPipeOptions namedPipeOptions)
    {
        this.systemInfo = systemInfo;
        this.socketOptions = socketOptions;
        this.namedPipeOptions = namedPipeOptions;
    }

    public IGrpcConnectionOptions GetMFEPOptions() => GetOptions("MFEP", true);
    public IGrpcConnectionOptions GetTrayOptions() => GetOptions("Tray", false);
    public IGrpcConnectionOptions GetHlsOptions() => GetOptions("HLS", false);
    public IGrpcConnectionOptions GetFontIOOptions() => GetOptions("FontIO", false);
    public IGrpcConnectionOptions GetThinClientCliOptions() => GetOptions("ThinClientCli", false);
    public IGrpcConnectionOptions GetThinClientServiceOptions() => GetOptions("ThinClientService", false);

    private IGrpcConnectionOptions GetOptions(string name, bool system)
    {
        if (systemInfo.Platform == PLATFORM.WIN)
        {
            return new GrpcConnectionOptions(namedPipeOptions.UserPrefix + name, string.Empty, IPC_CHANNEL_TYPE.NAMED_PIPE);
        }

        string socketDir = system ? socketOptions.SystemDir : socketOptions.UserDir;
        return new GrpcConnectionOptions(Path.Combine(socketDir, name + ".sock"), string.Empty, IPC_CHANNEL_TYPE.UDS);
    }
}
