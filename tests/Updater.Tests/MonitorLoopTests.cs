using System.Diagnostics;
using System.Globalization;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Quanero.connectMonitor.Configuration;
using Quanero.connectMonitor.Services;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Core;
using Quanero.Shareable.Wrappers;

namespace Updater.Tests;

/// <summary>
/// Job 19 of 089_QuaneroconnectMonitor: its host (ProcessMonitorService) needs the Windows task
/// scheduler, which its registrations only add on Windows, so the monitor loop is built the way the
/// program builds it (AddCommonInfrastructure + AddConnectMonitorServices) and run directly. The
/// service and updater are small scripts that log each start, so the test sees every launch.
/// </summary>
public sealed class MonitorLoopTests : IDisposable
{
    private readonly string _dir = Path.Combine(Path.GetTempPath(), "monitor-tests-" + Guid.NewGuid().ToString("N")[..8]);
    // A name no other process has: the monitor kills every process of this name.
    private readonly string _serviceName = "mtsvc" + Guid.NewGuid().ToString("N")[..6];
    private readonly List<int> _pids = new();

    public MonitorLoopTests() => Directory.CreateDirectory(_dir);

    private string StartsLog => Path.Combine(_dir, "service-starts.log");
    private string UpdaterLog => Path.Combine(_dir, "updater-launches.log");

    private string WriteScript(string name, string body)
    {
        string path = Path.Combine(_dir, name);
        File.WriteAllText(path, "#!/bin/sh\n" + body + "\n");
        File.SetUnixFileMode(path, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
        return path;
    }

    /// <summary>(pid, start time) of each service start, in order.</summary>
    private List<(int Pid, DateTime At)> Starts() => !File.Exists(StartsLog) ? [] :
        File.ReadAllLines(StartsLog).Where(l => l.Contains(' ')).Select(l => l.Split(' ')).Select(p =>
            (int.Parse(p[0], CultureInfo.InvariantCulture),
             DateTime.UnixEpoch.AddSeconds(double.Parse(p[1], CultureInfo.InvariantCulture)))).ToList();

    private (int Pid, DateTime At) WaitForStart(int count)
    {
        var deadline = DateTime.UtcNow.AddSeconds(20);
        while (Starts().Count < count)
        {
            Assert.True(DateTime.UtcNow < deadline, $"service start #{count} did not happen");
            Thread.Sleep(50);
        }

        var start = Starts()[count - 1];
        _pids.Add(start.Pid);
        return start;
    }

    private static bool Exited(int pid)
    {
        try { using var p = Process.GetProcessById(pid); return p.HasExited; }
        catch (ArgumentException) { return true; }
    }

    private static void WaitExited(int pid)
    {
        var deadline = DateTime.UtcNow.AddSeconds(10);
        while (!Exited(pid) && DateTime.UtcNow < deadline) Thread.Sleep(50);
    }

    [Fact]
    public async Task Monitor_StartsService_RestartsItWithBackoff_LaunchesUpdaterOnce()
    {
        string service = WriteScript(_serviceName, $"echo \"$$ $(date +%s.%N)\" >> '{StartsLog}'\nwhile :; do sleep 0.2; done");
        string updater = WriteScript("updater", $"date +%s.%N >> '{UpdaterLog}'");
        var config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["MonitorConfiguration:ServicePath"] = service,
            ["MonitorConfiguration:UpdaterPath"] = updater,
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

        // A stray copy of the service, running before the monitor starts.
        using var stray = Process.Start(service)!;
        WaitForStart(1);

        using var cts = new CancellationTokenSource();
        var monitor = provider.GetRequiredService<ConnectServiceMonitor>();
        Task loop = Task.Run(() => monitor.StartAsync(cts.Token));

        var first = WaitForStart(2);
        Assert.True(stray.WaitForExit(10_000), "the stray copy of the service is killed");

        // Each short-lived run doubles the wait: base 1 s x 2^attempts = 2 s, then 4 s.
        var gaps = new List<double>();
        var current = first;
        for (int restart = 1; restart <= 2; restart++)
        {
            using (var p = Process.GetProcessById(current.Pid)) p.Kill();
            var killedAt = DateTime.UtcNow;
            var next = WaitForStart(2 + restart);
            Assert.NotEqual(current.Pid, next.Pid);
            gaps.Add((next.At - killedAt).TotalSeconds);
            current = next;
        }

        Assert.InRange(gaps[0], 1.8, 4.0);
        Assert.InRange(gaps[1], 3.8, 6.0);
        Assert.Single(File.ReadAllLines(UpdaterLog));

        cts.Cancel();
        await loop.WaitAsync(TimeSpan.FromSeconds(10));
        monitor.Dispose();
        WaitExited(current.Pid);
        Assert.True(Exited(current.Pid), "the managed service is stopped with the monitor");
    }

    public void Dispose()
    {
        foreach (int pid in _pids)
        {
            try { using var p = Process.GetProcessById(pid); p.Kill(); } catch (ArgumentException) { } catch (InvalidOperationException) { }
        }

        try { Directory.Delete(_dir, recursive: true); } catch (IOException) { }
    }
}
