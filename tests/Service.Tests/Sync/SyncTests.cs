using System.Text.Json;
using Service.Tests.Auth;
using Service.Tests.Support;

namespace Service.Tests.Sync;

/// <summary>
/// Server sync through the running service: after sign-in the service syncs the seed user's fonts
/// (DejaVu Sans Book and Bold are synced in the seed), downloads them from the stand-in and registers
/// them through the helper stand-in (its fonts folder then holds them). What the service stored is
/// read back from its unified database (the Realm stand-in's JSON file under HOME).
/// </summary>
public static class SyncChecks
{
    public const string SansMd5 = "4cc160d1da14d4598cef75f69c3c6385";
    public const string SansBoldMd5 = "bf697586f59d0e1457c86b7b2dabacad";

    /// <summary>The rows of one table of the service's unified database.</summary>
    public static List<JsonElement> Table(ServiceFixture service, string table)
    {
        string? file = Directory.EnumerateFiles(service.Home, "unified.realm", SearchOption.AllDirectories).FirstOrDefault();
        if (file is null) return [];
        using var stream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete);
        using var document = JsonDocument.Parse(stream);
        return document.RootElement.GetProperty("tables").TryGetProperty(table, out var rows)
            ? rows.EnumerateArray().Select(r => r.Clone()).ToList()
            : [];
    }

    public static bool Registered(ServiceFixture service, string md5) =>
        Directory.EnumerateFileSystemEntries(service.FontsDir).Any(f => Path.GetFileName(f).Contains(md5));

    public static void WaitUntil(Func<bool> condition, string what, int seconds = 60)
    {
        var deadline = DateTime.UtcNow.AddSeconds(seconds);
        while (!condition())
        {
            if (DateTime.UtcNow > deadline) throw new TimeoutException("not reached: " + what);
            Thread.Sleep(250);
        }
    }

    public static string Text(JsonElement row, string name) =>
        row.TryGetProperty(name, out var value) && value.ValueKind == JsonValueKind.String ? value.GetString()! : string.Empty;
}

public sealed class SyncTests(AuthFixture service) : IClassFixture<AuthFixture>
{
    [Fact]
    public void SignIn_SyncsTheUsersFonts_IntoTheDatabase_DownloadsAndRegistersThem()
    {
        using var dealer = service.Connect("MT_TRAY_SYNC");
        Assert.True(AuthFixture.SignIn(dealer).Json.GetProperty("Success").GetBoolean());

        SyncChecks.WaitUntil(() => SyncChecks.Registered(service, SyncChecks.SansMd5) && SyncChecks.Registered(service, SyncChecks.SansBoldMd5),
            "both synced fonts registered through the helper");

        var synced = SyncChecks.Table(service, "UserSyncedAssets");
        foreach (string md5 in new[] { SyncChecks.SansMd5, SyncChecks.SansBoldMd5 })
        {
            Assert.Contains(synced, r => SyncChecks.Text(r, "FontMd5") == md5 && SyncChecks.Text(r, "UserId") == AuthFixture.SeedUserId);
            SyncChecks.WaitUntil(() => SyncChecks.Table(service, "FontActivationRequests").Any(r =>
                SyncChecks.Text(r, "FontMd5") == md5 && SyncChecks.Text(r, "Status") == "Completed" && SyncChecks.Text(r, "ErrCode") == "None"),
                "a completed activation request without error for " + md5, 30);
            Assert.Contains(SyncChecks.Table(service, "FontDownloadRequest"), r =>
                SyncChecks.Text(r, "FontMd5") == md5 && SyncChecks.Text(r, "Status") == "Completed" && SyncChecks.Text(r, "ErrCode") == "None");
        }

        // The unsynced seed fonts (DejaVu Serif, Mono, Inter) are not registered.
        Assert.DoesNotContain(synced, r => SyncChecks.Text(r, "FontMd5") != SyncChecks.SansMd5 && SyncChecks.Text(r, "FontMd5") != SyncChecks.SansBoldMd5
                                              && r.TryGetProperty("IsSynced", out var s) && s.GetBoolean());

        // After a restart the full sync keeps what the server still lists as synced (restarted a few
        // times: the activation pass that runs at startup only sometimes overlaps the sync's writes).
        for (int restart = 0; restart < 3; restart++)
        {
            service.Stop();
            service.Start();
            SyncChecks.WaitUntil(() => service.Output.Contains("Delta sync completed"), "the full sync after restart " + restart, 90);
            Assert.Equal(2, SyncChecks.Table(service, "UserSyncedAssets").Count(r => r.GetProperty("IsSynced").GetBoolean()));
        }

        Assert.True(SyncChecks.Registered(service, SyncChecks.SansMd5) && SyncChecks.Registered(service, SyncChecks.SansBoldMd5));
    }
}

public sealed class SyncDownloadFailureTests(AuthFixture service) : IClassFixture<AuthFixture>
{
    [Fact]
    public void AFontWithAWrongHash_IsReportedAsFailed_AndNotRegistered()
    {
        service.StandInHook($"/test/files/{SyncChecks.SansBoldMd5}/corrupt");
        using var dealer = service.Connect("MT_TRAY_SYNC_FAIL");
        Assert.True(AuthFixture.SignIn(dealer).Json.GetProperty("Success").GetBoolean());

        SyncChecks.WaitUntil(() => SyncChecks.Table(service, "FontActivationRequests").Any(r =>
            SyncChecks.Text(r, "FontMd5") == SyncChecks.SansBoldMd5 && SyncChecks.Text(r, "Status") == "Completed"),
            "the corrupted font's request completed");
        SyncChecks.WaitUntil(() => SyncChecks.Registered(service, SyncChecks.SansMd5), "the intact font registered");

        var request = SyncChecks.Table(service, "FontActivationRequests").Single(r => SyncChecks.Text(r, "FontMd5") == SyncChecks.SansBoldMd5);
        Assert.Equal("FontDownloadFailed", SyncChecks.Text(request, "ErrCode"));
        Assert.Contains(SyncChecks.Table(service, "FontDownloadRequest"), r =>
            SyncChecks.Text(r, "FontMd5") == SyncChecks.SansBoldMd5 && SyncChecks.Text(r, "ErrCode") == "DownloadFailed");
        Assert.False(SyncChecks.Registered(service, SyncChecks.SansBoldMd5));
        Assert.DoesNotContain(SyncChecks.Table(service, "FontActivationRecords"), r =>
            SyncChecks.Text(r, "Md5") == SyncChecks.SansBoldMd5 && SyncChecks.Text(r, "Source") == "Remote" && SyncChecks.Text(r, "State") == "Active");
    }
}
