using System.Text.Json;

namespace FontIO.Tests;

/// <summary>
/// One test per job of the font IO service, all against one running service. Each test activates
/// the fonts it needs itself, so the tests do not depend on each other's order.
/// </summary>
public class FontIOServiceTests(FontIOServiceFixture service) : IClassFixture<FontIOServiceFixture>
{
    /// <summary>
    /// The reply type names are matched exactly as the service sends them.
    /// </summary>
    private const string FontOperationStatus = "FontOperationStatusResponse";
    private const string InstalledFontsStatus = "InstalledFontsStatusResponse";

    /// <summary>
    /// This file is never created, so activating it must fail for that one font while the other
    /// fonts in the same request still succeed.
    /// </summary>
    private string MissingFont => Path.Combine(service.SyncedFontsDir, "Missing.ttf");

    [Fact]
    public async Task ActivateFonts_ReportsSuccessPerFontAndFailureForAMissingFile()
    {
        var reply = await service.Request("ActivateFonts",
            FontIOServiceFixture.Assets("activate-1", service.Fonts[0], service.Fonts[1], MissingFont), FontOperationStatus);

        Assert.Equal("activate-1", reply.GetProperty("RequestId").GetString());
        // Keyed by path so the checks do not depend on the order of the assets; ToDictionary
        // throws if a path comes back twice.
        var assets = reply.GetProperty("Assets").EnumerateArray().ToDictionary(a => a.GetProperty("FontPath").GetString()!);
        Assert.True(assets[service.Fonts[0]].GetProperty("Status").GetBoolean());
        Assert.True(assets[service.Fonts[1]].GetProperty("Status").GetBoolean());
        // Each asset's Context must come back unchanged, as a JSON string.
        Assert.Equal("{\"test\":true}", assets[service.Fonts[0]].GetProperty("Context").GetString());
        Assert.False(assets[MissingFont].GetProperty("Status").GetBoolean());
        Assert.NotEmpty(assets[MissingFont].GetProperty("Message").GetString()!);
    }

    [Fact]
    public async Task FetchInstalledFonts_ListsTheActivatedFonts()
    {
        await Activate(service.Fonts[0], service.Fonts[1]);

        // With no ExistingFonts sent, every activated font must show up in NewAddedFonts.
        var reply = await service.Request("FetchInstalledFonts", new { ExistingFonts = Array.Empty<object>() }, InstalledFontsStatus);

        var listed = InstalledPaths(reply);
        Assert.Contains(service.Fonts[0], listed);
        Assert.Contains(service.Fonts[1], listed);
        // This reply spells the key "Fontpath", unlike "FontPath" in the operation replies;
        // GetProperty is case-sensitive, so the spelling must match.
        var font = reply.GetProperty("NewAddedFonts").EnumerateArray().First(f => f.GetProperty("Fontpath").GetString() == service.Fonts[0]);
        Assert.Equal("DejaVuSans", font.GetProperty("FontPsName").GetString());
        Assert.Equal("DejaVu Sans", font.GetProperty("FamilyName").GetString());
        // So few fonts must fit on one page.
        Assert.False(reply.GetProperty("NextPageAvailable").GetBoolean());
    }

    [Fact]
    public async Task FetchFontActivationStatus_ReportsActivatedDeactivatedAndMissing()
    {
        await Activate(service.Fonts[2]);
        // Deactivated here because another test activates this font, so its state would otherwise
        // depend on test order.
        await service.Request("DeactivateFonts", FontIOServiceFixture.Assets("status-setup", service.Fonts[3]), FontOperationStatus);

        var reply = await service.Request("FetchFontActivationStatus",
            new { Paths = new[] { service.Fonts[2], service.Fonts[3], MissingFont } }, "LocalFontStateChangedResponse");

        var states = StatesByPath(reply);
        Assert.Equal("Activated", states[service.Fonts[2]]);
        Assert.Equal("Deactivated", states[service.Fonts[3]]);
        // A path with no file gets no state of its own and is listed apart; it must be the only
        // such path.
        Assert.Equal(new[] { MissingFont }, reply.GetProperty("FilesWithMissingStatus").EnumerateArray().Select(p => p.GetString()));
    }

    [Fact]
    public async Task DeactivateFonts_RemovesThemFromTheInstalledFonts()
    {
        await Activate(service.Fonts[0], service.Fonts[1], service.Fonts[2]);

        var reply = await service.Request("DeactivateFonts",
            FontIOServiceFixture.Assets("deactivate-1", service.Fonts[0], service.Fonts[1]), FontOperationStatus);

        Assert.Equal("deactivate-1", reply.GetProperty("RequestId").GetString());
        Assert.All(reply.GetProperty("Assets").EnumerateArray(), a => Assert.True(a.GetProperty("Status").GetBoolean()));
        var listed = await FetchInstalledPaths();
        Assert.DoesNotContain(service.Fonts[0], listed);
        Assert.DoesNotContain(service.Fonts[1], listed);
        Assert.Contains(service.Fonts[2], listed);
    }

    [Fact]
    public async Task RequestDeactivateAllObleZo_DeactivatesEverySyncedFont()
    {
        await Activate(service.Fonts[0], service.Fonts[3]);

        // Both names are matched exactly, spelling included.
        var reply = await service.Request("RequestDeactivateAllObleZo", new { }, "DeactivateAllObleZotatusResponse");

        Assert.True(reply.GetProperty("IsSuccess").GetBoolean());
        Assert.All(await States(service.Fonts[0], service.Fonts[3]), state => Assert.Equal("Deactivated", state));
    }

    [Fact]
    public async Task Uninstaller_DeactivatesAllSyncedFontsAndExitsZero()
    {
        await Activate(service.Fonts[0], service.Fonts[1], service.Fonts[2]);

        // The uninstaller works on the same service state, so the states read afterwards show what
        // it did.
        Assert.Equal(0, await service.RunUninstaller());

        Assert.All(await States(service.Fonts[0], service.Fonts[1], service.Fonts[2]), state => Assert.Equal("Deactivated", state));
    }

    private async Task Activate(params string[] paths)
    {
        var reply = await service.Request("ActivateFonts", FontIOServiceFixture.Assets("setup", paths), FontOperationStatus);
        // Fails setup at once if any activation failed, so a later assertion does not fail for an
        // unrelated reason.
        Assert.All(reply.GetProperty("Assets").EnumerateArray(), a => Assert.True(a.GetProperty("Status").GetBoolean()));
    }

    /// <summary>Activation state of each of the given fonts, as FetchFontActivationStatus reports it.</summary>
    private async Task<List<string?>> States(params string[] paths)
    {
        var states = StatesByPath(await service.Request("FetchFontActivationStatus", new { Paths = paths }, "LocalFontStateChangedResponse"));
        // A path the reply leaves out throws KeyNotFoundException, which fails the test.
        return paths.Select(path => states[path]).ToList();
    }

    private static Dictionary<string, string?> StatesByPath(JsonElement reply) =>
        reply.GetProperty("FontsStatus").EnumerateArray()
            .ToDictionary(f => f.GetProperty("Fontpath").GetString()!, f => f.GetProperty("State").GetString());

    private async Task<List<string>> FetchInstalledPaths() =>
        InstalledPaths(await service.Request("FetchInstalledFonts", new { ExistingFonts = Array.Empty<object>() }, InstalledFontsStatus));

    private static List<string> InstalledPaths(JsonElement reply) =>
        reply.GetProperty("NewAddedFonts").EnumerateArray().Select(f => f.GetProperty("Fontpath").GetString()!).ToList();
}
