using System.Text.Json;
using Service.Tests.Auth;
using Service.Tests.Support;

namespace Service.Tests.Sync;

/// <summary>
/// Activation through the running service: remote activate and deactivate requests from a front end register and
/// unregister the font in the helper's fonts folder, and the sync status request reports the state;
/// a PubNub message on the user's channel after a font was synced or unsynced on the server brings
/// the change.
/// </summary>
public static class ActivationChecks
{
    public const string SerifMd5 = "c1ae83f7906cccd91659f2e61f93a2ba";
    public const string MonoMd5 = "dbb96297cc09a88cca3d6394ba81f986";

    public static void SignedInAndSynced(AuthFixture service, Dealer dealer)
    {
        if (AuthFixture.State(dealer) != "LoggedIn")
        {
            Assert.True(AuthFixture.SignIn(dealer).Json.GetProperty("Success").GetBoolean());
        }

        SyncChecks.WaitUntil(() => SyncChecks.Registered(service, SyncChecks.SansMd5), "the first sync registered DejaVu Sans");
    }

    /// <summary>The server's announcement of a sync change on the user's channel.</summary>
    public static void Publish(AuthFixture service, string method)
    {
        using var http = new HttpClient();
        var body = new StringContent(JsonSerializer.Serialize(new { method }), System.Text.Encoding.UTF8, "application/json");
        http.PostAsync($"{service.HttpUrl}/test/pubnub/user/{AuthFixture.SeedUserId}?signal=false", body).GetAwaiter().GetResult().EnsureSuccessStatusCode();
    }
}

public sealed class RemoteActivationTests(AuthFixture service) : IClassFixture<AuthFixture>
{
    [Fact]
    public void ActivateAndDeactivate_ChangeWhatIsRegistered_AndTheSyncStatusReportsIt()
    {
        using var dealer = service.Connect("MT_TRAY_ACTIVATION");
        ActivationChecks.SignedInAndSynced(service, dealer);
        Assert.False(SyncChecks.Registered(service, ActivationChecks.SerifMd5));

        object Request(string action) => new { action, source = "ui", fonts = new[] { new { Md5 = ActivationChecks.SerifMd5, ActivationType = "Permanent", FontSource = "Remote" } } };

        var activate = dealer.Request("ActivateDeactivateRemoteFontsRequest", Request("activate"));
        Assert.True(activate.Json.GetProperty("Success").GetBoolean(), activate.ToString());
        SyncChecks.WaitUntil(() => SyncChecks.Registered(service, ActivationChecks.SerifMd5), "DejaVu Serif registered after activate");
        SyncChecks.WaitUntil(() => State() == "Activated", "the sync status reports DejaVu Serif activated", 30);

        var deactivate = dealer.Request("ActivateDeactivateRemoteFontsRequest", Request("deactivate"));
        Assert.True(deactivate.Json.GetProperty("Success").GetBoolean(), deactivate.ToString());
        SyncChecks.WaitUntil(() => !SyncChecks.Registered(service, ActivationChecks.SerifMd5), "DejaVu Serif unregistered after deactivate");
        SyncChecks.WaitUntil(() => State().Equals("Deactivated", StringComparison.OrdinalIgnoreCase), "the sync status reports DejaVu Serif deactivated", 30);

        string State() => dealer.Request("GET_FONTS_SYNC_STATUS_BY_MD_FIVES", new { MdFives = new[] { ActivationChecks.SerifMd5 } })
            .Json.GetProperty("Fonts").EnumerateArray().Select(f => f.GetProperty("State").GetString()).LastOrDefault() ?? "none";
    }

    [Fact]
    public void ACloudFont_ActivatedDirectly_IsDownloadedAndRegistered_AndChoosingTheLocalCopyInTheConflict_UnregistersIt()
    {
        using var dealer = service.Connect("MT_TRAY_DIRECT_ACTIVATION");
        ActivationChecks.SignedInAndSynced(service, dealer);

        // DejaVu Sans Mono is not synced: the front end activates it from the cloud.
        var activate = dealer.Request("ACTIVATE_FONTS_REQUEST", new { activationType = "Permanent", fonts = new[] { new { md5 = ActivationChecks.MonoMd5, psName = "DejaVuSansMono" } } },
            timeout: TimeSpan.FromSeconds(70));
        Assert.True(activate.Json.GetProperty("data").GetProperty("Success").GetBoolean(), activate.Data);
        Assert.True(SyncChecks.Registered(service, ActivationChecks.MonoMd5));

        // The machine's own DejaVu Sans Mono (the helper lists /usr/share/fonts) is active too; the
        // user chooses it, so the cloud copy is unregistered.
        var local = SyncChecks.Table(service, "FontActivationRecords")
            .Single(r => SyncChecks.Text(r, "Md5") == ActivationChecks.MonoMd5 && SyncChecks.Text(r, "Source") == "Local");
        var choice = dealer.Request("OVERRIDE_CONFLICT_DECISION",
            new { userId = AuthFixture.SeedUserId, psName = "DejaVuSansMono", activationId = SyncChecks.Text(local, "ActivationId") });
        Assert.True(choice.Json.GetProperty("Success").GetBoolean(), choice.Data);
        SyncChecks.WaitUntil(() => !SyncChecks.Registered(service, ActivationChecks.MonoMd5), "the cloud copy unregistered after the local one was chosen", 30);
    }
}

public sealed class PubNubSyncTests(AuthFixture service) : IClassFixture<AuthFixture>
{
    [Fact]
    public void AServerSideChange_AnnouncedOnTheUsersChannel_IsSynced()
    {
        using var dealer = service.Connect("MT_TRAY_PUBNUB");
        ActivationChecks.SignedInAndSynced(service, dealer);
        Assert.False(SyncChecks.Registered(service, ActivationChecks.MonoMd5));

        // Another device syncs DejaVu Sans Mono; the server announces it on the user's channel.
        service.StandInHook($"/test/variations/{ActivationChecks.MonoMd5}/synced?synced=true");
        ActivationChecks.Publish(service, "Sync");
        SyncChecks.WaitUntil(() => SyncChecks.Registered(service, ActivationChecks.MonoMd5), "DejaVu Sans Mono registered after the PubNub message", 90);
    }
}

public sealed class PubNubUnsyncTests(AuthFixture service) : IClassFixture<AuthFixture>
{
    [Fact]
    public void AServerSideUnsync_AnnouncedOnTheUsersChannel_UnregistersTheFont()
    {
        using var dealer = service.Connect("MT_TRAY_PUBNUB_UNSYNC");
        ActivationChecks.SignedInAndSynced(service, dealer);

        // Another device unsyncs DejaVu Sans; the server announces it on the user's channel.
        service.StandInHook($"/test/variations/{SyncChecks.SansMd5}/synced?synced=false");
        ActivationChecks.Publish(service, "Unsync");
        SyncChecks.WaitUntil(() => !SyncChecks.Registered(service, SyncChecks.SansMd5), "DejaVu Sans unregistered after the PubNub message", 90);
        Assert.True(SyncChecks.Registered(service, SyncChecks.SansBoldMd5));
    }
}
