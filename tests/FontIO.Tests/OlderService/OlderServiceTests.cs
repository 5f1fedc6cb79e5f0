using System.Text.Json;
using System.Text.RegularExpressions;

namespace FontIO.Tests.OlderService;

/// <summary>
/// The older local service's jobs as the tray app drives them, against one running service.
/// </summary>
public class OlderServiceTests(OlderServiceFixture service) : IClassFixture<OlderServiceFixture>
{
    private const string SansBookMd5 = "4cc160d1da14d4598cef75f69c3c6385";

    // The seed's imported font (DejaVu Sans Condensed).
    private const string ImportedMd5 = "40ab3f96a88951c641cde713e8eb5df2";

    // The plug-in 001's plugins-mac.json lists: a panel unpacked into the user's CEP extensions.
    private const string PanelId = "VallaniaFontsPanel";

    private string PanelDir => Path.Combine(service.Home, "Library", "Application Support", "Adobe", "CEP", "extensions", PanelId);

    private static bool Status(JsonElement data, string status) => data.GetProperty("Status").GetString() == status;

    [Fact]
    public async Task TrayRequests_GetTheirReplies()
    {
        var reply = await service.Request("RequestMachineId", null, "ResponseMachineId");
        Assert.False(string.IsNullOrEmpty(reply.GetProperty("MachineId").GetString()));
        Assert.False(string.IsNullOrEmpty(reply.GetProperty("UniqueId").GetString()));

        var version = await service.Request("RequestBuildVersion", null, "ResponseBuildVersion");
        Assert.False(string.IsNullOrEmpty(version.GetProperty("BuildVersion").GetString()));

        // The stand-in's PubNub answers, so it is reachable.
        var network = await service.Request("RequestNetworkStatus", null, "ResponseNetworkStatus");
        Assert.True(network.GetProperty("IsPubnubReachable").GetBoolean());

        // The export is the local asset list.
        await service.Request("ExportLocalAssetsList", null, "ResponseLocalAssetList");

        // The tray's reply for the thin client's command line goes on to the command line's socket.
        var cliReply = await service.Request("ThinClientCliResponse", new { Result = "done" }, "ThinClientCliResponse");
        Assert.Equal("done", cliReply.GetProperty("Result").GetString());
    }

    /// <summary>Waits until the font's registration (a link in the FontIOCore fonts folder) is there, or gone.</summary>
    private async Task<bool> Registered(string fontId, bool expected = true)
    {
        for (var i = 0; i < 150 && Directory.EnumerateFiles(service.RegisteredFontsDir).Any(f => f.Contains(fontId)) != expected; i++) await Task.Delay(200);
        return Directory.EnumerateFiles(service.RegisteredFontsDir).Any(f => f.Contains(fontId));
    }

    /// <summary>Waits until the font's row in the asset list is in one of the given local states, and returns its state.</summary>
    private async Task<string?> LocalState(string fontId, params string[] states)
    {
        string? state = null;
        for (var i = 0; i < 150 && !states.Contains(state); i++)
        {
            var assets = await service.Request("RequestAssetList", new { Size = 100 }, "ResponseAssetList");
            state = assets.GetProperty("Assets").GetProperty("Items").EnumerateArray()
                .Single(a => a.GetProperty("Id").GetString() == fontId).GetProperty("LocalState").GetString();
            if (!states.Contains(state)) await Task.Delay(200);
        }
        return state;
    }

    [Fact]
    public async Task SignInSyncAssetListAndSignOut()
    {
        await service.Request("StartLogin", null, "LoginStatusResponse", data => Status(data, "AUTHENTICATED"));

        // Signing in syncs the seed user's synced fonts (older GraphQL client) into the database;
        // the sync downloads them and activates them through FontIO (a link in the FontIOCore
        // fonts folder).
        Assert.True(await Registered("var-dejavu-sans-book"), service.Output);
        var assets = await service.Request("RequestAssetList", new { Size = 100 }, "ResponseAssetList");
        Assert.Equal(JsonValueKind.Null, assets.GetProperty("Error").ValueKind);
        var ids = assets.GetProperty("Assets").GetProperty("Items").EnumerateArray().Select(a => a.GetProperty("Id").GetString());
        Assert.Equal(["var-dejavu-sans-bold", "var-dejavu-sans-book"], ids.Order());

        // The tray deactivates a synced font (not the first the server lists) and activates it
        // again, then deactivates it and retries its sync, through FontIO; the metadata of that
        // very font is looked up each time.
        await service.Send("DeactivateFonts", new[] { "var-dejavu-sans-bold" });
        Assert.False(await Registered("var-dejavu-sans-bold", expected: false), service.Output);
        Assert.True(await Registered("var-dejavu-sans-book"), service.Output);
        await service.Send("ActivateFonts", new[] { "var-dejavu-sans-bold" });
        Assert.True(await Registered("var-dejavu-sans-bold"), service.Output);
        await service.Send("DeactivateFonts", new[] { "var-dejavu-sans-bold" });
        Assert.False(await Registered("var-dejavu-sans-bold", expected: false), service.Output);
        await service.Send("RetrySync", new[] { "var-dejavu-sans-bold" });
        Assert.True(await Registered("var-dejavu-sans-bold"), service.Output);

        // An imported font synced on the server is downloaded and registered by the full refresh.
        await service.StandInHook($"/test/variations/{ImportedMd5}/synced?synced=true");
        await service.Send("RefreshAssetList");
        Assert.True(await Registered("var-dejavu-sans-condensed"), service.Output);
        var downloads = Path.Combine(service.Home, "Library", "Application Support", "ObleZo", ".Fonts");
        Assert.Single(Directory.EnumerateFiles(downloads, "*var-dejavu-sans-condensed*"));

        // Fonts unsynced on the server (no signal) are unregistered by the tray's full refresh.
        await service.StandInHook($"/test/variations/{SansBookMd5}/synced?synced=false");
        await service.StandInHook($"/test/variations/{ImportedMd5}/synced?synced=false");
        await service.Send("RefreshAssetList");
        Assert.False(await Registered("var-dejavu-sans-book", expected: false), service.Output);
        Assert.False(await Registered("var-dejavu-sans-condensed", expected: false), service.Output);
        Assert.True(await Registered("var-dejavu-sans-bold"), service.Output);
        // Each is picked once, so its row ends in the unsync's finish state, not UNSYNC_FAILED;
        // the imported font's downloaded file is deleted.
        Assert.Equal("UNSYNCED", await LocalState("var-dejavu-sans-book", "UNSYNCED", "UNSYNC_FAILED"));
        Assert.Equal("UNSYNCED", await LocalState("var-dejavu-sans-condensed", "UNSYNCED", "UNSYNC_FAILED"));
        Assert.Empty(Directory.EnumerateFiles(downloads, "*var-dejavu-sans-condensed*"));

        // Signing out deactivates the synced fonts (under the ObleZo workspace) through FontIO.
        await service.Request("StartLogout", null, "LoginStatusResponse", data => Status(data, "UNAUTHENTICATED"));
        Assert.False(await Registered("var-dejavu-sans", expected: false), service.Output);
    }

    [Fact]
    public async Task LauncherMode_RecordsTheInstalledComponentVersions_AndSetsUpOnce()
    {
        Assert.Equal(0, await service.RunToExit("--launcher", TimeSpan.FromSeconds(60)));

        var common = Path.Combine(service.Home, "Library", "Application Support", "ObleZo", "Database", "Common");
        var report = File.ReadAllText(Path.Combine(common, "version.realm"));
        Assert.Contains("\"AppName\":\"Quanero.FontIO\"", report);
        Assert.Contains("\"AppName\":\"ObleZo.HLS\"", report);

        // The launcher started setup mode (a process of its own), which records the app version;
        // the next launcher run then does not start setup again.
        var setup = Path.Combine(common, "setup.realm");
        for (var i = 0; i < 150 && !(File.Exists(setup) && File.ReadAllText(setup).Contains("\"AppVersion\":\"")); i++) await Task.Delay(200);
        Assert.Equal(0, await service.RunToExit("--launcher", TimeSpan.FromSeconds(60)));
        Assert.Single(Regex.Matches(service.Output, "HLS is successfully launched on Setup mode"));
    }

    [Fact]
    public async Task PluginStatus_ListsTheConfiguredPlugin_AndInstallAndUninstallWorkOnIt()
    {
        var status = await service.Request("fetchPluginStatus", new { data = new[] { new { HostId = "ID", PluginId = PanelId } } }, "FetchPluginStatusResponse");
        var plugin = Assert.Single(status.EnumerateArray());
        Assert.Equal(PanelId, plugin.GetProperty("PluginId").GetString());
        Assert.Equal("UNINSTALLED", plugin.GetProperty("Status").GetString());

        object Update(string command) => new { data = new { HostId = "ID", PluginId = PanelId, HostVersion = "1.0", PluginType = "CEP", Command = command } };
        var installed = await service.Request("updatePluginStatus", Update("INSTALL"), "UpdatePluginStatusResponse");
        Assert.Equal("ENABLED", installed[0].GetProperty("Status").GetString());
        Assert.True(File.Exists(Path.Combine(PanelDir, "version.json")));

        var uninstalled = await service.Request("updatePluginStatus", Update("UNINSTALL"), "UpdatePluginStatusResponse");
        Assert.Equal("UNINSTALLED", uninstalled[0].GetProperty("Status").GetString());
        Assert.False(Directory.Exists(PanelDir));
    }

    [Fact]
    public async Task NativePluginInstallAndUninstall_WorkOnItsOwnFolder_LeavingTheSharedPluginsFolder()
    {
        var other = Directory.CreateDirectory(Path.Combine(service.SharedPluginsDir, "OtherPlugin")).FullName;
        var own = Path.Combine(service.SharedPluginsDir, OlderServiceFixture.NativePluginId);

        object Update(string command) => new { data = new { HostId = "ID", PluginId = OlderServiceFixture.NativePluginId, HostVersion = "1.0", PluginType = "NATIVE", Command = command } };
        // Installed twice: the second install replaces the plug-in's own copy.
        for (var i = 0; i < 2; i++)
        {
            var installed = await service.Request("updatePluginStatus", Update("INSTALL"), "UpdatePluginStatusResponse");
            Assert.Equal("ENABLED", installed[0].GetProperty("Status").GetString());
            Assert.True(File.Exists(Path.Combine(own, "version.json")));
            Assert.True(Directory.Exists(other));
        }

        var uninstalled = await service.Request("updatePluginStatus", Update("UNINSTALL"), "UpdatePluginStatusResponse");
        Assert.Equal("UNINSTALLED", uninstalled[0].GetProperty("Status").GetString());
        Assert.False(Directory.Exists(own));
        Assert.True(Directory.Exists(other));
    }

    [Fact]
    public async Task UninstallerMode_RemovesEveryUsersWorkspaceAndSucceeds()
    {
        // The uninstaller goes through the home folders under /Users, as on a Mac.
        var user = Path.Combine("/Users", "hls-test-" + Guid.NewGuid().ToString("N")[..8]);
        var workspace = Directory.CreateDirectory(Path.Combine(user, "Library", "Application Support", "ObleZo", "Workspace")).FullName;
        Directory.CreateDirectory(PanelDir);
        try
        {
            Assert.Equal(0, await service.RunToExit("--uninstaller", TimeSpan.FromSeconds(60)));

            Assert.False(Directory.Exists(workspace));
            Assert.False(Directory.Exists(PanelDir));
            Assert.Contains("Deleted Workspace Directory", service.Output);
        }
        finally
        {
            Directory.Delete(user, recursive: true);
        }
    }
}
