using System.Diagnostics;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.Json;
using System.Threading.Channels;
using BaseGrpcServices;
using Grpc.Core;
using Grpc.Net.Client;
using GrpcServices;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Server.Kestrel.Core;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace FontIO.Tests;

/// <summary>
/// Runs the built font IO service (067) as its own process with HOME pointed at a temp folder, so
/// its sockets, lock file, logs and fonts folder are the tests' own. The tests play the older
/// service: they host its gRPC endpoint (HLS.sock), where the replies arrive, and send requests to
/// FontIO.sock.
/// </summary>
public sealed class FontIOServiceFixture : IAsyncLifetime
{
    public static readonly TimeSpan ReplyTimeout = TimeSpan.FromSeconds(30);

    private static readonly string[] FontFiles =
        { "DejaVuSans.ttf", "DejaVuSans-Bold.ttf", "DejaVuSerif.ttf", "DejaVuSansMono.ttf" };

    private readonly StringBuilder serviceOutput = new();
    private readonly Channel<FireAndForgetRequest> replies = Channel.CreateUnbounded<FireAndForgetRequest>();
    private Process? service;
    private WebApplication? hlsEndpoint;
    private GrpcChannel? channel;
    private FireAndForget.FireAndForgetClient? client;

    public string Home { get; } = Directory.CreateTempSubdirectory("fontio-tests-").FullName;
    public string SocketDir => Path.Combine(Home, "Library", "Application Support", "Vallania Fonts", ".Sockets");
    /// <summary>The stand-in library's registry of active fonts (FONTIOCORE_FONTS_DIR).</summary>
    public string RegisteredFontsDir => Path.Combine(Home, "registered-fonts");
    /// <summary>Synced fonts live under Application Support/ObleZo; the uninstaller only removes those.</summary>
    public string SyncedFontsDir => Path.Combine(Home, "Library", "Application Support", "ObleZo", "Fonts");

    public IReadOnlyList<string> Fonts => FontFiles.Select(name => Path.Combine(SyncedFontsDir, name)).ToList();

    public async Task InitializeAsync()
    {
        try
        {
            await StartAll();
        }
        catch
        {
            // A failed start still ends the service and removes the temp folder.
            await DisposeAsync();
            throw;
        }
    }

    private async Task StartAll()
    {
        Directory.CreateDirectory(SocketDir);
        Directory.CreateDirectory(RegisteredFontsDir);
        Directory.CreateDirectory(SyncedFontsDir);
        foreach (var name in FontFiles)
        {
            File.Copy(Path.Combine("/usr/share/fonts/truetype/dejavu", name), Path.Combine(SyncedFontsDir, name));
        }

        await StartHlsEndpoint();
        service = StartService();

        // The service's first message after start.
        await NextReply("FetchInstalledFontCanStartResponse", TimeSpan.FromSeconds(90));

        channel = UnixChannel(Path.Combine(SocketDir, "FontIO.sock"));
        client = new FireAndForget.FireAndForgetClient(channel);
    }

    /// <summary>A gRPC channel over the Unix socket a service listens on.</summary>
    internal static GrpcChannel UnixChannel(string socketPath) =>
        GrpcChannel.ForAddress("http://localhost", new GrpcChannelOptions
        {
            HttpHandler = new SocketsHttpHandler
            {
                ConnectCallback = async (_, token) =>
                {
                    var socket = new Socket(AddressFamily.Unix, SocketType.Stream, ProtocolType.Unspecified);
                    await socket.ConnectAsync(new UnixDomainSocketEndPoint(socketPath), token);
                    return new NetworkStream(socket, true);
                }
            }
        });

    public async Task DisposeAsync()
    {
        channel?.Dispose();
        if (service is { HasExited: false })
        {
            service.Kill(entireProcessTree: true);
            await service.WaitForExitAsync();
        }
        service?.Dispose();
        if (hlsEndpoint != null)
        {
            await hlsEndpoint.StopAsync();
            await hlsEndpoint.DisposeAsync();
        }
        Directory.Delete(Home, recursive: true);
    }

    /// <summary>Sends one request the way the older service does: FireAndForget with Type and JSON Data.</summary>
    public async Task Send(string type, object data)
    {
        await client!.FireAndForgetAsync(new FireAndForgetRequest { Type = type, Data = JsonSerializer.Serialize(data) });
    }

    /// <summary>Next message on the reply endpoint; it must be of the given type.</summary>
    public async Task<JsonElement> NextReply(string type, TimeSpan? timeout = null)
    {
        using var cancellation = new CancellationTokenSource(timeout ?? ReplyTimeout);
        FireAndForgetRequest reply;
        try
        {
            reply = await replies.Reader.ReadAsync(cancellation.Token);
        }
        catch (OperationCanceledException)
        {
            throw new TimeoutException($"No {type} arrived. Service output:\n{ServiceOutput}");
        }
        Assert.Equal(type, reply.Type);
        return string.IsNullOrEmpty(reply.Data) ? default : JsonDocument.Parse(reply.Data).RootElement.Clone();
    }

    /// <summary>Sends a request and waits for its reply.</summary>
    public async Task<JsonElement> Request(string type, object data, string replyType)
    {
        await Send(type, data);
        return await NextReply(replyType);
    }

    public static object Assets(string requestId, params string[] paths) => new
    {
        Assets = paths.Select(path => new { FontId = Path.GetFileNameWithoutExtension(path), FontPath = path, Context = "{\"test\":true}" }),
        RequestId = requestId,
    };

    /// <summary>Runs the service with --uninstaller and returns its exit code.</summary>
    public async Task<int> RunUninstaller()
    {
        using var uninstaller = Start("--uninstaller");
        using var cancellation = new CancellationTokenSource(TimeSpan.FromSeconds(60));
        try
        {
            await uninstaller.WaitForExitAsync(cancellation.Token);
        }
        catch (OperationCanceledException)
        {
            uninstaller.Kill(entireProcessTree: true);
            throw new TimeoutException($"The uninstaller did not exit. Output:\n{ServiceOutput}");
        }
        return uninstaller.ExitCode;
    }

    public string ServiceOutput
    {
        get { lock (serviceOutput) { return serviceOutput.ToString(); } }
    }

    private async Task StartHlsEndpoint()
    {
        var builder = WebApplication.CreateSlimBuilder();
        builder.Logging.ClearProviders();
        builder.WebHost.ConfigureKestrel(kestrel =>
            kestrel.ListenUnixSocket(Path.Combine(SocketDir, "HLS.sock"), listen => listen.Protocols = HttpProtocols.Http2));
        builder.Services.AddGrpc();
        builder.Services.AddSingleton(replies.Writer);
        hlsEndpoint = builder.Build();
        hlsEndpoint.MapGrpcService<HlsFireAndForget>();
        hlsEndpoint.MapGrpcService<HlsPingPong>();
        await hlsEndpoint.StartAsync();
    }

    private Process StartService() => Start();

    private Process Start(params string[] args)
    {
        var servicePath = Metadata("FontIOServicePath");
        var serviceDir = Path.GetDirectoryName(servicePath)!;
        EnsureNativeLibrary(serviceDir);

        var startInfo = new ProcessStartInfo(Environment.GetEnvironmentVariable("DOTNET_HOST_PATH") ?? "dotnet")
        {
            WorkingDirectory = serviceDir,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            UseShellExecute = false,
        };
        startInfo.ArgumentList.Add(servicePath);
        foreach (var arg in args) startInfo.ArgumentList.Add(arg);
        startInfo.Environment["HOME"] = Home;
        startInfo.Environment["FONTIOCORE_FONTS_DIR"] = RegisteredFontsDir;

        var process = new Process { StartInfo = startInfo };
        process.OutputDataReceived += (_, e) => { if (e.Data != null) lock (serviceOutput) serviceOutput.AppendLine(e.Data); };
        process.ErrorDataReceived += (_, e) => { if (e.Data != null) lock (serviceOutput) serviceOutput.AppendLine(e.Data); };
        process.Start();
        process.BeginOutputReadLine();
        process.BeginErrorReadLine();
        return process;
    }

    /// <summary>
    /// The native stand-in (stubs/libFontIOCore) is copied into the build output when it was built
    /// before the service; otherwise it is built into the output folder here.
    /// </summary>
    private static void EnsureNativeLibrary(string serviceDir)
    {
        if (File.Exists(Path.Combine(serviceDir, "libFontIOCore.dylib"))) return;
        var build = Process.Start("sh", new[] { Path.Combine(Metadata("RepositoryRoot"), "stubs", "libFontIOCore", "build.sh"), serviceDir })!;
        build.WaitForExit();
        Assert.Equal(0, build.ExitCode);
    }

    private static string Metadata(string key) =>
        typeof(FontIOServiceFixture).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().Single(a => a.Key == key).Value!;
}

/// <summary>The older service's FireAndForget endpoint: every reply of the font IO service lands here.</summary>
public class HlsFireAndForget(ChannelWriter<FireAndForgetRequest> replies) : FireAndForget.FireAndForgetBase
{
    public override Task<FireAndForgetResponse> FireAndForget(FireAndForgetRequest request, ServerCallContext context)
    {
        replies.TryWrite(request);
        return Task.FromResult(new FireAndForgetResponse());
    }
}

public class HlsPingPong : PingPong.PingPongBase
{
    public override Task<Pong> Ping(Empty request, ServerCallContext context) => Task.FromResult(new Pong());
}
