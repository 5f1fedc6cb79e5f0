using System.Diagnostics;
using System.IO.Compression;
using System.Reflection;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Channels;
using Backend.Tests.Support;
using GrpcServices;
using Grpc.Net.Client;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Server.Kestrel.Core;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace FontIO.Tests.OlderService;

/// <summary>
/// Runs the built older local service (001) as its own process in service mode, with HOME in a
/// temp folder, the stand-in server on a free port (set through the public config file) and the
/// font IO service (067) beside it: 001 launches it itself from its own folder, where a link to
/// the built 067 is placed. The tests play the tray app: they host its endpoint (Tray.sock), where
/// the service's messages arrive (and the thin client's command line, ThinClientCli.sock), and send
/// requests to HLS.sock. The browser .NET opens for sign-in is stubs/ServerStandIn/browser.sh
/// (called by a script named xdg-open first on PATH).
/// </summary>
public sealed class OlderServiceFixture : IAsyncLifetime
{
    public static readonly TimeSpan ReplyTimeout = TimeSpan.FromSeconds(60);

    private readonly StringBuilder output = new();
    private readonly Channel<FireAndForgetRequest> messages = Channel.CreateUnbounded<FireAndForgetRequest>();
    private StandInServer? standIn;
    private Process? service;
    private WebApplication? trayEndpoint;
    private GrpcChannel? channel;
    private FireAndForget.FireAndForgetClient? client;

    public string Home { get; } = Directory.CreateTempSubdirectory("hls-tests-").FullName;
    public string AppSupport => Path.Combine(Home, "Library", "Application Support", "Vallania Fonts");
    public string SocketDir => Path.Combine(AppSupport, ".Sockets");
    public string RegisteredFontsDir => Path.Combine(Home, "registered-fonts");

    /// <summary>A native plug-in the list adds, unpacked into an application's Plug-ins folder, which other plug-ins share.</summary>
    public const string NativePluginId = "VallaniaFontsNative";
    public string SharedPluginsDir => Path.Combine(Home, "Applications", "Adobe InDesign", "Plug-ins");
    public string StandInUrl => standIn!.BaseUrl;

    public async Task InitializeAsync()
    {
        try
        {
            standIn = new StandInServer();
            Directory.CreateDirectory(SocketDir);
            Directory.CreateDirectory(RegisteredFontsDir);
            Directory.CreateDirectory(Path.Combine(AppSupport, ".config"));
            File.WriteAllText(Path.Combine(AppSupport, ".config", "config.json"), JsonSerializer.Serialize(new
            {
                Application = new { BaseUrl = StandInUrl },
                Pubnub = new { Origin = StandInUrl },
                Analytics = new { Heap = new { Url = StandInUrl + "/intake/analytics/heap/" }, Adobe = new { RequestUrl = StandInUrl + "/intake/analytics/adobe/" } },
                PluginConfigsPath = Path.Combine(AppSupport, ".config"),
            }));
            // The plug-in list: the shipped one, plus the native plug-in (its archive holds its own
            // folder). It is not supported, so the tray's status list still shows only the panel.
            var plugins = JsonNode.Parse(File.ReadAllText(Path.Combine(Path.GetDirectoryName(Metadata("OlderServicePath"))!, "plugins-mac.json")))!;
            plugins["plugins"]!.AsArray().Add(JsonSerializer.SerializeToNode(new
            {
                HostId = "ID", HostName = "InDesign", PluginId = NativePluginId, PluginName = NativePluginId, DisplayName = "Vallania Fonts", AppDisplayName = "Adobe InDesign",
                PluginType = "NATIVE", Type = "SINGLE", Version = "1.0", IsSupported = false, PluginIcon = "",
                SourcePath = "[HOME]/" + NativePluginId + ".zip", TargetPath = "[HOME]/Applications/Adobe InDesign/Plug-ins/",
            }));
            File.WriteAllText(Path.Combine(AppSupport, ".config", "plugins-mac.json"), plugins.ToJsonString());
            using (var archive = ZipFile.Open(Path.Combine(Home, NativePluginId + ".zip"), ZipArchiveMode.Create))
                archive.CreateEntry(NativePluginId + "/version.json");
            await StartTrayEndpoint();
            service = Start("--service");
            await Next("LoginStatusResponse", TimeSpan.FromSeconds(90));
            channel = FontIOServiceFixture.UnixChannel(Path.Combine(SocketDir, "HLS.sock"));
            client = new FireAndForget.FireAndForgetClient(channel);
        }
        catch
        {
            await DisposeAsync();
            throw;
        }
    }

    public async Task DisposeAsync()
    {
        channel?.Dispose();
        if (service is { HasExited: false })
        {
            service.Kill(entireProcessTree: true);
            await service.WaitForExitAsync();
        }
        service?.Dispose();
        if (trayEndpoint != null)
        {
            await trayEndpoint.StopAsync();
            await trayEndpoint.DisposeAsync();
        }
        standIn?.Dispose();
        Directory.Delete(Home, recursive: true);
    }

    /// <summary>Sends a tray request (FireAndForget with Type and JSON Data).</summary>
    public async Task Send(string type, object? data = null)
    {
        await client!.FireAndForgetAsync(new FireAndForgetRequest { Type = type, Data = data == null ? "{}" : JsonSerializer.Serialize(data) });
    }

    /// <summary>The next message of the given type that reaches the tray (others are skipped).</summary>
    public async Task<JsonElement> Next(string type, TimeSpan? timeout = null, Func<JsonElement, bool>? match = null)
    {
        using var cancellation = new CancellationTokenSource(timeout ?? ReplyTimeout);
        try
        {
            while (true)
            {
                var message = await messages.Reader.ReadAsync(cancellation.Token);
                if (message.Type != type) continue;
                var data = string.IsNullOrEmpty(message.Data) ? default : JsonDocument.Parse(message.Data).RootElement.Clone();
                if (match == null || match(data)) return data;
            }
        }
        catch (OperationCanceledException)
        {
            throw new TimeoutException($"No {type} arrived. Service output:\n{Output}");
        }
    }

    /// <summary>Calls a test hook of the stand-in server.</summary>
    public async Task StandInHook(string path)
    {
        using var http = new HttpClient();
        (await http.PostAsync(StandInUrl + path, null)).EnsureSuccessStatusCode();
    }

    public async Task<JsonElement> Request(string type, object? data, string replyType, Func<JsonElement, bool>? match = null)
    {
        await Send(type, data);
        return await Next(replyType, match: match);
    }

    public string Output
    {
        get { lock (output) { return output.ToString(); } }
    }

    /// <summary>Runs the service in another mode until it exits and returns its exit code.</summary>
    public async Task<int> RunToExit(string mode, TimeSpan timeout)
    {
        using var process = Start(mode);
        using var cancellation = new CancellationTokenSource(timeout);
        try
        {
            await process.WaitForExitAsync(cancellation.Token);
        }
        catch (OperationCanceledException)
        {
            process.Kill(entireProcessTree: true);
            throw new TimeoutException($"{mode} did not exit. Output:\n{Output}");
        }
        return process.ExitCode;
    }

    private async Task StartTrayEndpoint()
    {
        var builder = WebApplication.CreateSlimBuilder();
        builder.Logging.ClearProviders();
        builder.WebHost.ConfigureKestrel(kestrel =>
        {
            kestrel.ListenUnixSocket(Path.Combine(SocketDir, "Tray.sock"), listen => listen.Protocols = HttpProtocols.Http2);
            kestrel.ListenUnixSocket(Path.Combine(SocketDir, "ThinClientCli.sock"), listen => listen.Protocols = HttpProtocols.Http2);
        });
        builder.Services.AddGrpc();
        builder.Services.AddSingleton(messages.Writer);
        trayEndpoint = builder.Build();
        trayEndpoint.MapGrpcService<HlsFireAndForget>();
        trayEndpoint.MapGrpcService<HlsPingPong>();
        await trayEndpoint.StartAsync();
    }

    private Process Start(string mode)
    {
        var servicePath = Metadata("OlderServicePath");
        var serviceDir = Path.GetDirectoryName(servicePath)!;
        var fontIO = Metadata("FontIOServicePath");
        var fontIODir = Path.GetDirectoryName(fontIO)!;
        if (!File.Exists(Path.Combine(fontIODir, "libFontIOCore.dylib")))
        {
            var build = Process.Start("sh", new[] { Path.Combine(Metadata("RepositoryRoot"), "stubs", "libFontIOCore", "build.sh"), fontIODir })!;
            build.WaitForExit();
        }
        // The font IO executable sits beside the service, as in the app bundle.
        var link = Path.Combine(serviceDir, "Quanero.FontIO");
        if (!File.Exists(link)) File.CreateSymbolicLink(link, Path.Combine(fontIODir, "Quanero.FontIO"));
        var bin = Directory.CreateDirectory(Path.Combine(Home, "bin")).FullName;
        var xdgOpen = Path.Combine(bin, "xdg-open");
        if (!File.Exists(xdgOpen))
        {
            // Like a person, the browser takes a moment: the service subscribes to its sign-in
            // channel as it opens the page, and a message published before that is not delivered.
            File.WriteAllText(xdgOpen, $"#!/bin/sh\nsleep 2\nexec sh \"{Path.Combine(Metadata("RepositoryRoot"), "stubs", "ServerStandIn", "browser.sh")}\" \"$@\"\n");
            File.SetUnixFileMode(xdgOpen, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
        }

        var startInfo = new ProcessStartInfo(Path.Combine(serviceDir, "ObleZo.HLS"))
        {
            WorkingDirectory = serviceDir,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            UseShellExecute = false,
        };
        startInfo.ArgumentList.Add(mode);
        startInfo.Environment["HOME"] = Home;
        startInfo.Environment["PATH"] = bin + ":" + Environment.GetEnvironmentVariable("PATH");
        startInfo.Environment["FONTIOCORE_FONTS_DIR"] = RegisteredFontsDir;

        var process = new Process { StartInfo = startInfo };
        process.OutputDataReceived += (_, e) => { if (e.Data != null) lock (output) output.AppendLine(e.Data); };
        process.ErrorDataReceived += (_, e) => { if (e.Data != null) lock (output) output.AppendLine(e.Data); };
        process.Start();
        process.BeginOutputReadLine();
        process.BeginErrorReadLine();
        return process;
    }

    private static string Metadata(string key) =>
        typeof(OlderServiceFixture).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().Single(a => a.Key == key).Value!;
}
