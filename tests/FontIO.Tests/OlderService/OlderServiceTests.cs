using System.Text.Json;

namespace FontIO.Tests.OlderService;

/// <summary>
/// The older local service's jobs as the tray app drives them, against one running service.
/// </summary>
public class OlderServiceTests(OlderServiceFixture service) : IClassFixture<OlderServiceFixture>
{
    private static bool Status(JsonElement data, string status) => data.GetProperty("Status").GetString() == status;

    [Fact]
    public async Task RequestMachineId_AnswersTheMachineAndInstallationIds()
    {
        var reply = await service.Request("RequestMachineId", null, "ResponseMachineId");

        Assert.False(string.IsNullOrEmpty(reply.GetProperty("MachineId").GetString()));
        Assert.False(string.IsNullOrEmpty(reply.GetProperty("UniqueId").GetString()));
    }

    /// <summary>Waits until the font's registration (a link in the FontIOCore fonts folder) is there, or gone.</summary>
    private async Task<bool> Registered(string fontId, bool expected = true)
    {
        for (var i = 0; i < 150 && Directory.EnumerateFiles(service.RegisteredFontsDir).Any(f => f.Contains(fontId)) != expected; i++) await Task.Delay(200);
        return Directory.EnumerateFiles(service.RegisteredFontsDir).Any(f => f.Contains(fontId));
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

        // The tray deactivates one synced font and activates it again, through FontIO.
        await service.Send("DeactivateFonts", new[] { "var-dejavu-sans-book" });
        Assert.False(await Registered("var-dejavu-sans-book", expected: false), service.Output);
        Assert.True(await Registered("var-dejavu-sans-bold"), service.Output);
        await service.Send("ActivateFonts", new[] { "var-dejavu-sans-book" });
        Assert.True(await Registered("var-dejavu-sans-book"), service.Output);

        // Signing out deactivates the synced fonts (under the ObleZo workspace) through FontIO.
        await service.Request("StartLogout", null, "LoginStatusResponse", data => Status(data, "UNAUTHENTICATED"));
        Assert.False(await Registered("var-dejavu-sans", expected: false), service.Output);
    }

    [Fact]
    public async Task LauncherMode_RecordsTheInstalledComponentVersions()
    {
        Assert.Equal(0, await service.RunToExit("--launcher", TimeSpan.FromSeconds(60)));

        var report = File.ReadAllText(Path.Combine(service.Home, "Library", "Application Support", "ObleZo", "Database", "Common", "version.realm"));
        Assert.Contains("\"AppName\":\"Quanero.FontIO\"", report);
        Assert.Contains("\"AppName\":\"ObleZo.HLS\"", report);
    }

    [Fact]
    public async Task UninstallerMode_RemovesEveryUsersWorkspaceAndSucceeds()
    {
        // The uninstaller goes through the home folders under /Users, as on a Mac.
        var user = Path.Combine("/Users", "hls-test-" + Guid.NewGuid().ToString("N")[..8]);
        var workspace = Directory.CreateDirectory(Path.Combine(user, "Library", "Application Support", "ObleZo", "Workspace")).FullName;
        try
        {
            Assert.Equal(0, await service.RunToExit("--uninstaller", TimeSpan.FromSeconds(60)));

            Assert.False(Directory.Exists(workspace));
            Assert.Contains("Deleted Workspace Directory", service.Output);
        }
        finally
        {
            Directory.Delete(user, recursive: true);
        }
    }
}
