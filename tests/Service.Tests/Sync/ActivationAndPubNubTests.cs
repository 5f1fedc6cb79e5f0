using System.Text.Json;
using Service.Tests.Auth;
using Service.Tests.Support;

namespace Service.Tests.Sync;

/// <summary>
/// Issue 10, the rest: a remote activate request from a front end registers the font in the helper's
/// fonts folder; a PubNub message on the user's channel after a font was synced on the server brings
/// it. (Deactivate, the sync status of the remote record and an unsync over PubNub don't work yet.)
/// </summary>
public static class ActivationChecks
{
    public const string SerifMd5 = "c1ae83f7906cccd91659f2e61f93a2ba";
    public const string MonoMd5 = "dbb96297cc09a88cca3d6394ba81f986";

    public static void SignedInAndSynced(AuthFixture service, Dealer dealer)
    {
        Assert.True(AuthFixture.SignIn(dealer).Json.GetProperty("Success").GetBoolean());
        SyncChecks.WaitUntil(() => SyncChecks.Registered(service, SyncChecks.SansMd5), "the first sync registered DejaVu Sans");
    }

}

public sealed class RemoteActivationTests(AuthFixture service) : IClassFixture<AuthFixture>
{
    [Fact]
    public void Activate_RegistersTheFontInTheFontsFolder()
    {
        using var dealer = service.Connect("MT_TRAY_ACTIVATION");
        ActivationChecks.SignedInAndSynced(service, dealer);
        Assert.False(SyncChecks.Registered(service, ActivationChecks.SerifMd5));

        object Request(string action) => new { action, source = "ui", fonts = new[] { new { Md5 = ActivationChecks.SerifMd5, ActivationType = "Permanent", FontSource = "Remote" } } };

        var activate = dealer.Request("ActivateDeactivateRemoteFontsRequest", Request("activate"));
        Assert.True(activate.Json.GetProperty("Success").GetBoolean(), activate.ToString());
        SyncChecks.WaitUntil(() => SyncChecks.Registered(service, ActivationChecks.SerifMd5), "DejaVu Serif registered after activate");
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
        Publish("Sync");
        SyncChecks.WaitUntil(() => SyncChecks.Registered(service, ActivationChecks.MonoMd5), "DejaVu Sans Mono registered after the PubNub message", 90);
    }

    private void Publish(string method)
    {
        using var http = new HttpClient();
        var body = new StringContent(JsonSerializer.Serialize(new { method }), System.Text.Encoding.UTF8, "application/json");
        http.PostAsync($"{service.HttpUrl}/test/pubnub/user/{AuthFixture.SeedUserId}?signal=false", body).GetAwaiter().GetResult().EnsureSuccessStatusCode();
    }
}
