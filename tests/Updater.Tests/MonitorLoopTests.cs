using Backend.Tests.Support;
using System.Diagnostics;
using System.Reflection;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Quanero.connectMonitor.Configuration;
using Quanero.connectMonitor.Services;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Core;
using Quanero.Shareable.Wrappers;

// The monitor's children inherit this process's environment (HOME, settings folder): no other
// test may start programs meanwhile.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Updater.Tests;

/// <summary>
/// 089_QuaneroconnectMonitor keeping the service running and launching the updater: its host (ProcessMonitorService) needs the Windows task
/// scheduler and path helper, which its registrations only add on Windows, so the monitor loop is
/// built the way the program builds it (AddCommonInfrastructure + AddConnectMonitorServices) and run
/// directly. The service is the built 029 (its apphost, under a link with a name no other process
/// has: the monitor kills every process of that name), the updater the built 023; both get the
/// stand-in server through one appsettings.custom.json and run with HOME in a temp folder, where
/// their log files show each service start that came up (startup step 5) and each updater run.
/// </summary>
public sealed class MonitorLoopTests : IDisposable
{
    private readonly string _root = Directory.CreateTempSubdirectory("monitor-tests-").FullName;
    private readonly string _serviceName = "mtsvc" + Guid.NewGuid().ToString("N")[..6];
    private readonly StandInServer _server;
    private readonly Dictionary<string, string?> _savedEnvironment = new();
    private readonly HashSet<int> _pids = new();

    public MonitorLoopTests() => _server = new StandInServer($"--feed \"{Path.Combine(_root, "feed")}\"");

    private string Home => Path.Combine(_root, "home");

    private static string Apphost(string key) => Path.ChangeExtension(typeof(MonitorLoopTests).Assembly
        .GetCustomAttributes<AssemblyMetadataAttribute>().Single(a => a.Key == key).Value!, null);

    private void SetEnvironment(string name, string? value)
    {
        _savedEnvironment.TryAdd(name, Environment.GetEnvironmentVariable(name));
        Environment.SetEnvironmentVariable(name, value);
    }

    /// <summary>Settings and environment of the service (as tests/Service.Tests' ServiceFixture) and the updater.</summary>
    private void PrepareEnvironment()
    {
        string url = _server.BaseUrl, config = Path.Combine(_root, "config");
        foreach (string dir in new[] { Path.Combine(Home, "Library", "Preferences"), config, Path.Combine(_root, "fonts"), Path.Combine(_root, "feed") })
            Directory.CreateDirectory(dir);
        // The service ends every running process named as its helper and notification helper when it
        // starts them: links with names of their own keep other tests' services out of reach.
        string helper = Path.Combine(_root, "mthelper" + _serviceName), notifier = Path.Combine(_root, "mtnotify" + _serviceName);
        File.CreateSymbolicLink(helper, Path.Combine(Path.GetDirectoryName(Apphost("ServiceDll"))!, "PelleMexPlusHelperService"));
        File.CreateSymbolicLink(notifier, Path.Combine(Path.GetDirectoryName(Apphost("ServiceDll"))!, "PelleMexPlusNotificationService"));
        File.WriteAllText(Path.Combine(config, "appsettings.custom.json"), $$"""
        {
          "Logger": { "DataDog": { "IsEnabled": false } },
          "ZeroMqConfiguration": { "SocketPath": "ipc://{{_root}}/connect-service.sock" },
          "Pubnub": { "Origin": "{{url}}", "RetryIntervalSeconds": 1 },
          "AuthManager": { "AccessTokenValidationUrl": "{{url}}/oauth/validate" },
          "Network": { "Clients": {
            "GraphStrawberryClient": { "BaseUrl": "{{url}}/graphql" }, "DOWNLOAD": { "BaseUrl": "{{url}}/" },
            "NetworkStatus": { "BaseUrl": "{{url}}/" }, "DiscoverySearchClient": { "BaseUrl": "{{url}}/discovery/" },
            "Audit": { "BaseUrl": "{{url}}/intake/audit/" }, "AdobeAnalytics": { "BaseUrl": "{{url}}/intake/analytics/" },
            "Pubnub": { "BaseUrl": "{{url}}/" } } },
          "Analytics": { "Adobe": { "RequestUrl": "{{url}}/intake/analytics/adobe/collection/batch" } },
          "Audit": { "BaseUrl": "{{url}}/intake/audit", "DebounceDelayMs": 200 },
          "OfflineMode": { "NetworkMonitorUrl": "{{url}}/network/ping" },
          "UpdateServer": { "VersionUrl": "{{url}}/update/version.xml", "DeprecationBlocklistUrl": "{{url}}/update/blocklist.json" },
          "Download": { "DownloadDirectoryMac": "{{_root}}/download" },
          "HelperServiceConfiguration": { "ExecutablePath": "{{helper}}" },
          "NotificationService": { "NotificationServicePath": "{{notifier}}" }
        }
        """);

        SetEnvironment("HOME", Home);
        SetEnvironment("MTFNG_PUBLIC_CONFIG_PATH", config);
        SetEnvironment("FONTIOCORE_FONTS_DIR", Path.Combine(_root, "fonts"));
        foreach (string name in new[] { "http_proxy", "https_proxy", "HTTP_PROXY", "HTTPS_PROXY", "all_proxy", "ALL_PROXY", "no_proxy", "NO_PROXY",
                     "LANTEBEX_UPDATE_VERSION_URL", "LANTEBEX_UPDATE_DEPRECATION_BLOCKLIST_URL" })
            SetEnvironment(name, null);
    }

    /// <summary>Lines of the programs' log files under HOME that contain the text.</summary>
    private int LogLines(string filePrefix, string text) => !Directory.Exists(Home) ? 0 :
        Directory.GetFiles(Home, filePrefix + "*", SearchOption.AllDirectories)
            .Sum(f => File.ReadLines(f).Count(l => l.Contains(text, StringComparison.Ordinal)));

    private int ServicesUp => LogLines("connect-service", "Step 5:");

    private static void WaitUntil(Func<bool> condition, string what, int seconds = 90)
    {
        var deadline = DateTime.UtcNow.AddSeconds(seconds);
        while (!condition())
        {
            Assert.True(DateTime.UtcNow < deadline, what);
            Thread.Sleep(100);
        }
    }

    /// <summary>The running service process started after the given one (by pid), with what it started (the helper).</summary>
    private Process WaitForServiceOtherThan(int previousPid)
    {
        Process? found = null;
        WaitUntil(() => (found = Process.GetProcessesByName(_serviceName).FirstOrDefault(p => p.Id != previousPid)) is not null,
            "the service is started again");
        _pids.Add(found!.Id);
        return found;
    }

    private void KillTree(Process service)
    {
        // What the service launched (the helper stand-in) goes with it, so the next copy starts clean.
        foreach (int pid in ProcessTree.Descendants(service.Id)) _pids.Add(pid);
        service.Kill(entireProcessTree: true);
        service.WaitForExit();
    }

    [Fact]
    public async Task Monitor_StartsService_RestartsItWithBackoff_LaunchesUpdaterOnce()
    {
        PrepareEnvironment();
        string service = Path.Combine(_root, _serviceName);
        File.CreateSymbolicLink(service, Apphost("ServiceDll"));
        var config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["MonitorConfiguration:ServicePath"] = service,
            ["MonitorConfiguration:UpdaterPath"] = Apphost("UpdaterDll"),
            ["MonitorConfiguration:BaseDelaySeconds"] = "1",
            ["MonitorConfiguration:MaxDelaySeconds"] = "60",
            ["MonitorConfiguration:MaxRetryAttempts"] = "5",
            ["MonitorConfiguration:ResetRetryAfterStableMinutes"] = "5",
        }).Build();

        var systemInfo = new SystemInfo();
        var services = new ServiceCollection().AddLogging();
        services.AddCommonInfrastructure(systemInfo, new BuildInfo());
        services.AddConnectMonitorServices(systemInfo, config);
        // The one registration of AddWinServices (Windows only) that the loop itself needs: the
        // placeholder resolver of the monitor's paths takes the application path helper.
        services.AddSingleton<IApplicationPathHelper, ApplicationPathHelperWin>();
        await using var provider = services.BuildServiceProvider();

        // A stray copy of the service, up and running before the monitor starts.
        using var stray = Process.Start(new ProcessStartInfo(service) { RedirectStandardOutput = true, RedirectStandardError = true })!;
        _pids.Add(stray.Id);
        stray.OutputDataReceived += (_, _) => { };
        stray.ErrorDataReceived += (_, _) => { };
        stray.BeginOutputReadLine();
        stray.BeginErrorReadLine();
        WaitUntil(() => ServicesUp == 1, "the stray copy of the service comes up");
        foreach (int pid in ProcessTree.Descendants(stray.Id)) _pids.Add(pid);

        using var cts = new CancellationTokenSource();
        var monitor = provider.GetRequiredService<ConnectServiceMonitor>();
        Task loop = Task.Run(() => monitor.StartAsync(cts.Token));

        Assert.True(stray.WaitForExit(15_000), "the stray copy of the service is killed");
        var current = WaitForServiceOtherThan(stray.Id);
        WaitUntil(() => ServicesUp == 2, "the monitored service comes up");

        // Each short-lived run doubles the wait: base 1 s x 2^attempts = 2 s, then 4 s; the
        // restarted service comes up again.
        var gaps = new List<double>();
        for (int restart = 1; restart <= 2; restart++)
        {
            var killedAt = DateTime.UtcNow; // the wait starts when the service exits, before its tree is gone
            KillTree(current);
            int killedPid = current.Id;
            current.Dispose();
            current = WaitForServiceOtherThan(killedPid);
            gaps.Add((current.StartTime.ToUniversalTime() - killedAt).TotalSeconds);
            WaitUntil(() => ServicesUp == 2 + restart, $"the service restarted after kill #{restart} comes up");
        }

        Assert.InRange(gaps[0], 1.8, 4.0);
        Assert.InRange(gaps[1], 3.8, 6.0);
        Assert.Equal(1, LogLines("connect-updater", "Starting Connect Updater"));

        foreach (int pid in ProcessTree.Descendants(current.Id)) _pids.Add(pid);
        cts.Cancel();
        await loop.WaitAsync(TimeSpan.FromSeconds(10));
        monitor.Dispose();
        Assert.True(current.WaitForExit(10_000), "the managed service is stopped with the monitor");
        current.Dispose();
    }

    public void Dispose()
    {
        foreach (int pid in _pids)
        {
            try { using var p = Process.GetProcessById(pid); p.Kill(); p.WaitForExit(5000); } catch (ArgumentException) { } catch (InvalidOperationException) { }
        }

        _server.Dispose();
        foreach (var (name, value) in _savedEnvironment) Environment.SetEnvironmentVariable(name, value);
        try { Directory.Delete(_root, recursive: true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
    }
}
