using Backend.Tests.Support;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Reflection;
using System.Text;
using System.Text.Json.Nodes;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Service.Tests.Support;

/// <summary>
/// The running background service (the built 029, Quanero.ConnectService.dll from its own build
/// output, started as `dotnet Quanero.ConnectService.dll --service`) in a temp folder of its own:
/// <list type="bullet">
/// <item><see cref="Server"/>: stubs/ServerStandIn on a free loopback port; all endpoints of the
/// settings point at it.</item>
/// <item><see cref="Home"/>: HOME of the service (with ~/Library/Preferences made), so its
/// database, logs, lock file and workspaces stay in the temp folder.</item>
/// <item><see cref="Endpoint"/>: the ZeroMQ router endpoint (ipc://.../connect-service.sock),
/// given to the service as ZeroMqConfiguration:SocketPath, which the service passes on to the
/// helper stand-in.</item>
/// <item><see cref="FontsDir"/>: the helper's fonts folder (FONTIOCORE_FONTS_DIR).</item>
/// <item>PATH starts with Root/bin: launchctl (stubs/launchctl; calls in <see cref="LaunchctlCalls"/>).
/// dscl and sudo are the machine's (stubs/setup-host.sh, Debian's sudo); dscl lists
/// <see cref="UserName"/> with <see cref="Home"/> beside the machine's accounts.</item>
/// <item><see cref="ConfigDir"/>: holds appsettings.custom.json (MTFNG_PUBLIC_CONFIG_PATH; read by
/// Debug builds), made from the stand-in's URLs plus the extra settings JSON given to the
/// constructor (deep-merged over them).</item>
/// </list>
/// Use: `IClassFixture&lt;ServiceFixture&gt;`, or derive with your own settings:
/// `public sealed class MyFixture() : ServiceFixture("""{ "Audit": { "DebounceDelayMs": 50 } }""");`
/// (xunit wants one public constructor, so the one taking settings is protected).
/// The constructor starts the service and returns once it logged its last startup step, a dealer
/// got ROUTER_ACK and GET_BACKGROUND_SERVICE_STATE answers Initialized. <see cref="Connect"/>
/// gives a <see cref="Dealer"/> (005's client) to send requests to MT_BG_SERVICE;
/// <see cref="ConnectRaw"/> gives a <see cref="RawDealer"/> that sends frames as they are. <see cref="Run"/>
/// runs the built program once more with the same environment (e.g. a second instance or
/// `--uninstaller`); <see cref="Stop"/>/<see cref="Start"/> stop and restart the service.
/// <see cref="Output"/> is what the service printed so far. Set SERVICE_TESTS_KEEP=1 to keep the
/// temp folder.
/// </summary>
public class ServiceFixture : IDisposable
{
    public const string ServiceId = "MT_BG_SERVICE";

    private readonly ConcurrentQueue<string> _output = new();
    private Process? _process;

    public ServiceFixture() : this(null)
    {
    }

    /// <param name="extraSettingsJson">JSON merged over the fixture's settings (null: none).</param>
    /// <param name="start">false: only prepare the folders and settings; call <see cref="Start"/>.</param>
    protected ServiceFixture(string? extraSettingsJson, bool start = true)
    {
        Root = Directory.CreateTempSubdirectory("svc-").FullName;
        Home = Path.Combine(Root, "home");
        ConfigDir = Path.Combine(Root, "config");
        FontsDir = Path.Combine(Root, "fonts");
        Endpoint = $"ipc://{Root}/connect-service.sock";
        Directory.CreateDirectory(Path.Combine(Home, "Library", "Preferences"));
        Directory.CreateDirectory(ConfigDir);
        Directory.CreateDirectory(FontsDir);

        Server = new StandInServer();
        string url = Server.BaseUrl;
        var settings = JsonNode.Parse($$"""
        {
          "Logger": { "DataDog": { "IsEnabled": false }, "File": { "FilePath": "{{Root}}/logs/connect-service.log" } },
          "ZeroMqConfiguration": { "SocketPath": "{{Endpoint}}", "ClientId": "{{ServiceId}}" },
          "Pubnub": { "Origin": "{{url}}", "RetryIntervalSeconds": 1 },
          "AuthManager": { "AccessTokenValidationUrl": "{{url}}/oauth/validate" },
          "Network": { "Clients": {
            "GraphStrawberryClient": { "BaseUrl": "{{url}}/graphql" },
            "DOWNLOAD": { "BaseUrl": "{{url}}/" },
            "NetworkStatus": { "BaseUrl": "{{url}}/" },
            "DiscoverySearchClient": { "BaseUrl": "{{url}}/discovery/" },
            "Audit": { "BaseUrl": "{{url}}/intake/audit/" },
            "AdobeAnalytics": { "BaseUrl": "{{url}}/intake/analytics/" },
            "Pubnub": { "BaseUrl": "{{url}}/" } } },
          "Analytics": { "Adobe": { "RequestUrl": "{{url}}/intake/analytics/adobe/collection/batch" } },
          "Audit": { "BaseUrl": "{{url}}/intake/audit", "DebounceDelayMs": 200 },
          "OfflineMode": { "NetworkMonitorUrl": "{{url}}/network/ping" }
        }
        """)!.AsObject();
        if (extraSettingsJson is not null) Merge(settings, JsonNode.Parse(extraSettingsJson)!.AsObject());
        SettingsJson = settings.ToJsonString(new System.Text.Json.JsonSerializerOptions { WriteIndented = true });
        File.WriteAllText(Path.Combine(ConfigDir, "appsettings.custom.json"), SettingsJson);

        Environment = new Dictionary<string, string?>
        {
            ["HOME"] = Home,
            ["MTFNG_PUBLIC_CONFIG_PATH"] = ConfigDir,
            ["FONTIOCORE_FONTS_DIR"] = FontsDir,
        };
        // launchctl first on PATH (stubs/launchctl); the dscl stand-in lists the test user whose home is Home.
        string bin = Path.Combine(Root, "bin");
        Directory.CreateDirectory(bin);
        File.CreateSymbolicLink(Path.Combine(bin, "launchctl"), Path.Combine(RepoRoot, "stubs", "launchctl", "launchctl"));

        Environment["PATH"] = bin + ":" + System.Environment.GetEnvironmentVariable("PATH");
        Environment["LAUNCHCTL_STANDIN_DIR"] = Path.Combine(Root, "launchctl");
        Environment["DSCL_STANDIN_USERS"] = $"{UserName}:{UserId}:{Home}";
        foreach (string name in new[] { "http_proxy", "https_proxy", "HTTP_PROXY", "HTTPS_PROXY", "all_proxy", "ALL_PROXY", "no_proxy", "NO_PROXY" })
        {
            Environment[name] = null;
        }

        if (start) Start();
    }

    public StandInServer Server { get; }
    public string Root { get; }
    public string Home { get; }
    public string ConfigDir { get; }
    public string FontsDir { get; }
    public string Endpoint { get; }

    /// <summary>The account (name and uid) the dscl stand-in reports with <see cref="Home"/> as its home.</summary>
    public const string UserName = "servicetests";
    public const string UserId = "501";

    /// <summary>The calls the launchctl stand-in got (one line each: its arguments).</summary>
    public IReadOnlyList<string> LaunchctlCalls =>
        File.Exists(Path.Combine(Root, "launchctl", "calls.log")) ? File.ReadAllLines(Path.Combine(Root, "launchctl", "calls.log")) : [];

    /// <summary>The settings written to appsettings.custom.json.</summary>
    public string SettingsJson { get; }

    /// <summary>Environment the service (and <see cref="Run"/>) gets on top of this process's (null: removed).</summary>
    public Dictionary<string, string?> Environment { get; }

    /// <summary>The running service process (null when stopped).</summary>
    public Process? Process => _process;

    /// <summary>Everything the running (or last) service process printed.</summary>
    public string Output => string.Join('\n', _output);

    /// <summary>Path of the built Quanero.ConnectService.dll (in 029's own output folder).</summary>
    public static string ServiceDll => typeof(ServiceFixture).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>()
        .Single(a => a.Key == "ServiceDll").Value!;

    /// <summary>Starts `--service` and waits until startup step 5 is logged, a dealer is acknowledged and the state is Initialized.</summary>
    public void Start(TimeSpan? timeout = null)
    {
        if (_process is not null) throw new InvalidOperationException("already started");
        _output.Clear();
        _process = StartProcess(["--service"], line => _output.Enqueue(line));
        var deadline = DateTime.UtcNow + (timeout ?? TimeSpan.FromSeconds(90));
        while (!_output.Any(l => l.Contains("Step 5:")))
        {
            if (_process.HasExited) throw new InvalidOperationException($"service exited with {_process.ExitCode}:\n{Output}");
            if (DateTime.UtcNow > deadline) throw new TimeoutException("service did not finish startup:\n" + Output);
            Thread.Sleep(100);
        }

        // Startup ends with the application state Initialized (after step 5).
        using var probe = Connect("SERVICE_TESTS_PROBE");
        while (probe.Request("GET_BACKGROUND_SERVICE_STATE").Json.GetProperty("State").GetString() != "Initialized")
        {
            if (DateTime.UtcNow > deadline) throw new TimeoutException("service state not Initialized:\n" + Output);
            Thread.Sleep(200);
        }
    }

    /// <summary>Stops the service with SIGTERM (as the OS stops a launch agent), then kills what is left.</summary>
    public void Stop()
    {
        if (_process is null) return;
        var children = ProcessTree.Descendants(_process.Id);
        if (!_process.HasExited)
        {
            using (var kill = System.Diagnostics.Process.Start("kill", ["-TERM", _process.Id.ToString()])) kill.WaitForExit();
            if (!_process.WaitForExit(15000)) _process.Kill(entireProcessTree: true);
        }

        _process.WaitForExit();
        _process.Dispose();
        _process = null;
        // What the service launched (the helper stand-in) goes with it.
        foreach (int pid in children)
        {
            try { using var child = System.Diagnostics.Process.GetProcessById(pid); if (!child.HasExited && child.WaitForExit(3000) is false) child.Kill(); }
            catch (ArgumentException) { } catch (InvalidOperationException) { }
        }
    }

    /// <summary>A dealer with the given identity, connected and registered (CLIENT_REGISTER → ROUTER_ACK).</summary>
    public Dealer Connect(string identity = "MT_TRAY_CLIENT") => new(Endpoint, identity);

    /// <summary>A dealer socket that sends and receives frames as they are.</summary>
    public RawDealer ConnectRaw(string identity = "SERVICE_TESTS_RAW") => new(Endpoint, identity);

    /// <summary>Runs the built program once with these args (same environment) until it exits.</summary>
    public (int ExitCode, string Output) Run(string[] args, TimeSpan? timeout = null)
    {
        var output = new ConcurrentQueue<string>();
        using var process = StartProcess(args, output.Enqueue);
        if (!process.WaitForExit(timeout ?? TimeSpan.FromSeconds(90)))
        {
            process.Kill(entireProcessTree: true);
            process.WaitForExit();
            return (-1, "TIMED OUT\n" + string.Join('\n', output));
        }

        process.WaitForExit();
        return (process.ExitCode, string.Join('\n', output));
    }

    private Process StartProcess(string[] args, Action<string> onLine)
    {
        var info = new ProcessStartInfo("dotnet")
        {
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            UseShellExecute = false,
            WorkingDirectory = Root,
        };
        info.ArgumentList.Add(ServiceDll);
        foreach (string arg in args) info.ArgumentList.Add(arg);
        foreach (var (key, value) in Environment)
        {
            if (value is null) info.Environment.Remove(key);
            else info.Environment[key] = value;
        }

        var process = new Process { StartInfo = info };
        process.OutputDataReceived += (_, e) => { if (e.Data is not null) onLine(e.Data); };
        process.ErrorDataReceived += (_, e) => { if (e.Data is not null) onLine(e.Data); };
        process.Start();
        process.BeginOutputReadLine();
        process.BeginErrorReadLine();
        return process;
    }

    private static void Merge(JsonObject target, JsonObject extra)
    {
        foreach (var (key, value) in extra.ToList())
        {
            if (value is JsonObject child && target[key] is JsonObject existing) Merge(existing, child);
            else target[key] = value?.DeepClone();
        }
    }

    /// <summary>The repository root (the folder holding Directory.Build.props).</summary>
    public static string RepoRoot
    {
        get
        {
            var dir = new DirectoryInfo(AppContext.BaseDirectory);
            while (dir is not null && !File.Exists(Path.Combine(dir.FullName, "Directory.Build.props"))) dir = dir.Parent;
            return dir?.FullName ?? throw new InvalidOperationException("repo root not found");
        }
    }

    public virtual void Dispose()
    {
        Stop();
        Server.Dispose();
        if (System.Environment.GetEnvironmentVariable("SERVICE_TESTS_KEEP") is null)
        {
            try { Directory.Delete(Root, recursive: true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
        }

        GC.SuppressFinalize(this);
    }
}
