using Updater.Tests.Support;

namespace Updater.Tests;

/// <summary>
/// Jobs 17 and 18 of 023_QuaneroConnectUpdater, run as the built program against the stand-in
/// update feed, the router with service/tray peers and the installer stand-ins (stubs/MacInstaller).
/// One updater process per case; the cases run one after another (the updater holds a per-user lock).
/// </summary>
public sealed class UpdaterJobTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance per case, so each case gets its own harness, which Dispose tears
    /// down.
    /// </summary>
    private readonly UpdaterHarness _h = new();

    public void Dispose() => _h.Dispose();

    /// <summary>
    /// Polls every 50 ms for up to 3 seconds and returns the list even if it is still empty, so
    /// Assert.Single reports the missing event instead of hanging.
    /// </summary>
    private static IReadOnlyList<BusEvent> WaitFor(ZmqPeer peer, string eventType)
    {
        // The updater sends and exits; give the receive loop a moment to deliver.
        var deadline = DateTime.UtcNow.AddSeconds(3);
        while (peer.Of(eventType).Count == 0 && DateTime.UtcNow < deadline) Thread.Sleep(50);
        return peer.Of(eventType);
    }

    private string ZipPath => Path.Combine(_h.DownloadDir, "update.zip");

    [Fact]
    public void CheckUpdate_NewerVersion_DownloadsVerifiedZipAndTellsTray()
    {
        byte[] zip = _h.MakeUpdateZip(UpdaterHarness.Signer);
        _h.PublishUpdate(zip);
        _h.PublishVersion("99.0.0");
        _h.PublishBlocklist();

        var (code, output) = _h.RunUpdater("--checkupdate");

        Assert.True(code == 0, output);
        var complete = Assert.Single(WaitFor(_h.Bus.Tray, "DOWNLOAD_COMPLETE"));
        Assert.True(complete.Json.GetProperty("Success").GetBoolean());
        Assert.Equal("99.0.0", complete.Json.GetProperty("Version").GetString());
        Assert.Equal(UpdaterHarness.Sha256(zip), UpdaterHarness.Sha256(File.ReadAllBytes(ZipPath)));
        // Read without waiting: it relies on the DOWNLOAD_COMPLETE wait above having given the
        // tray's receive loop time to deliver this earlier event.
        Assert.True(_h.Bus.Tray.Of("UPDATE_AVAILABLE").Single().Json.GetProperty("IsAvailable").GetBoolean());
        Assert.Empty(_h.Bus.Service.Of("START_LOGOUT"));
    }

    [Fact]
    public void CheckUpdate_NoNewerVersion_DownloadsNothing()
    {
        _h.PublishUpdate(_h.MakeUpdateZip(UpdaterHarness.Signer));
        _h.PublishVersion("0.9.0");
        _h.PublishBlocklist();
        Directory.CreateDirectory(_h.DownloadDir);
        // A leftover file from an earlier run, which the check must delete when no newer version
        // exists.
        File.WriteAllText(ZipPath, "stale download");

        var (code, output) = _h.RunUpdater("--checkupdate");

        Assert.True(code == 0, output);
        var available = Assert.Single(WaitFor(_h.Bus.Tray, "UPDATE_AVAILABLE"));
        Assert.False(available.Json.GetProperty("IsAvailable").GetBoolean());
        // These absences mean something only because the UPDATE_AVAILABLE wait has already passed.
        Assert.Empty(_h.Bus.Tray.Of("DOWNLOAD_COMPLETE"));
        Assert.Empty(_h.Bus.Tray.Of("DOWNLOAD_ERROR"));
        Assert.False(File.Exists(ZipPath), "the stale download is removed and nothing is downloaded");
    }

    [Fact]
    public void CheckUpdate_ZipWithWrongHash_ReportsDownloadError()
    {
        _h.PublishUpdate(_h.MakeUpdateZip(UpdaterHarness.Signer));
        // The published checksum is of other bytes, so it can never match the served zip and
        // verification must fail.
        _h.PublishVersion("99.0.0", zipChecksum: UpdaterHarness.Sha256("not the zip"u8.ToArray()));
        _h.PublishBlocklist();

        var (code, output) = _h.RunUpdater("--checkupdate");

        Assert.True(code == 0, output);
        var error = Assert.Single(WaitFor(_h.Bus.Tray, "DOWNLOAD_ERROR"));
        Assert.False(error.Json.GetProperty("Success").GetBoolean());
        Assert.Equal("99.0.0", error.Json.GetProperty("Version").GetString());
        Assert.Empty(_h.Bus.Tray.Of("DOWNLOAD_COMPLETE"));
    }

    [Fact]
    public void CheckUpdate_BlocklistedUser_RecordsBlockAndAsksServiceToSignOut()
    {
        _h.PublishUpdate(_h.MakeUpdateZip(UpdaterHarness.Signer));
        _h.PublishVersion("99.0.0"); // 96 major versions ahead: the installed build is deprecated
        _h.PublishBlocklist(UpdaterHarness.UserId);

        var (code, output) = _h.RunUpdater("--checkupdate");

        Assert.True(code == 0, output);
        Assert.Single(WaitFor(_h.Bus.Service, "START_LOGOUT"));
        var set = Assert.Single(_h.Bus.Service.Of("SET_APP_DEPRECATED_BLOCKED"));
        Assert.True(set.Json.GetProperty("appDeprecatedAndBlocked").GetBoolean());
        Assert.Contains(_h.Bus.Service.Received, e => e.EventType == "GET_UPDATER_CONTEXT");
        var available = _h.Bus.Tray.Of("UPDATE_AVAILABLE").Single();
        Assert.True(available.Json.GetProperty("DeprecatingPolicy").GetProperty("deprecatedAndBlocked").GetBoolean());
    }

    [Fact]
    public void InstallUpdate_DownloadedZip_RunsInstallerAndReportsResult_ThenTheNextUpdate()
    {
        byte[] zip = _h.MakeUpdateZip(UpdaterHarness.Signer);
        _h.PublishUpdate(zip);
        _h.PublishVersion("99.0.0");
        Directory.CreateDirectory(_h.DownloadDir);
        File.WriteAllBytes(ZipPath, zip);
        // The returned path is the file where the Manager records its arguments once it is
        // started.
        string managerArgs = _h.PlaceManagerApp();

        var (code, output) = _h.RunUpdater("--installupdate");

        Assert.True(code == 0, output);
        var result = Assert.Single(WaitFor(_h.Bus.Tray, "INSTALL_RESULT"));
        Assert.True(result.Json.GetProperty("Success").GetBoolean(), result.Data + "\n" + output);
        // The Manager is started with the updater flag.
        Assert.True(SpinWait.SpinUntil(() => File.Exists(managerArgs), TimeSpan.FromSeconds(10)), "the Manager was not started\n" + output);
        Assert.Equal("--updater", File.ReadAllText(managerArgs).Trim());
        string receipt = File.ReadAllText(Path.Combine(_h.InstallRoot, "receipts", "MTCPInstaller.json"));
        Assert.Contains(UpdaterHarness.Signer, receipt);
        string installed = Path.Combine(_h.InstallRoot, "Applications", "Vallania Connect +", "version.txt");
        Assert.Equal("99.0.0", File.ReadAllText(installed));

        // The next update is checked and downloaded beside the first one's unpacked package, and installed.
        _h.PublishUpdate(_h.MakeUpdateZip(UpdaterHarness.Signer, "99.1.0"));
        _h.PublishVersion("99.1.0");
        _h.PublishBlocklist();
        // Only the exit code is checked; the install that follows proves the download happened.
        Assert.Equal(0, _h.RunUpdater("--checkupdate").ExitCode);
        (code, output) = _h.RunUpdater("--installupdate");
        Assert.True(code == 0, output);
        Assert.Equal("99.1.0", File.ReadAllText(installed));
    }

    [Theory]
    [InlineData("Developer ID Installer: Someone Else (OTHER001)", false)]
    [InlineData(UpdaterHarness.Signer, true)]
    public async Task InstallUpdate_WrongSignerOrFailingInstaller_ReportsFailure(string signer, bool installerFails)
    {
        // The zip is signed with the given identity; the first case uses a foreign signer, which
        // the updater must refuse.
        byte[] zip = _h.MakeUpdateZip(signer);
        _h.PublishUpdate(zip);
        _h.PublishVersion("99.0.0");
        Directory.CreateDirectory(_h.DownloadDir);
        File.WriteAllBytes(ZipPath, zip);
        // The signer is the expected one here, so a plain file occupying the install root is what
        // makes the installer exit non-zero rather than the signature check.
        if (installerFails) File.WriteAllText(_h.InstallRoot, "a file where the installer unpacks: it exits non-zero");

        var (code, output) = _h.RunUpdater("--installupdate");

        Assert.True(code == 0, output);
        var result = Assert.Single(WaitFor(_h.Bus.Tray, "INSTALL_RESULT"));
        Assert.False(result.Json.GetProperty("Success").GetBoolean());
        Assert.False(Directory.Exists(Path.Combine(_h.InstallRoot, "receipts")), "nothing is installed");
        // A refused signature deletes the download directory, while an installer failure leaves it
        // in place.
        Assert.Equal(installerFails, Directory.Exists(_h.DownloadDir)); // only a refused download is removed
        using var http = new HttpClient();
        // The intake audit log must show the failure and no completion.
        string audit = await http.GetStringAsync($"{_h.Server.BaseUrl}/intake/audit");
        Assert.Contains("app.update.failed", audit);
        Assert.DoesNotContain("app.update.completed", audit);
    }
}
