using System.Text.Json;
using System.Text.Json.Nodes;
using Service.Tests.Auth;

namespace Service.Tests.Sync;

/// <summary>
/// Sync and unsync requests waiting in the unified database are sent to the server
/// (activateVariation / deactivateVariation) by the run that follows the next delta sync; a request
/// the server confirmed is stored Completed.
/// </summary>
public sealed class SyncUnsyncRequestTests(AuthFixture service) : IClassFixture<AuthFixture>
{
    [Fact]
    public void RequestsTheServerConfirms_AreStoredCompleted()
    {
        using (var dealer = service.Connect("MT_TRAY_SYNC_REQUESTS"))
        {
            ActivationChecks.SignedInAndSynced(service, dealer);
        }

        // With the service stopped, a sync request for DejaVu Sans Mono and an unsync request for
        // DejaVu Serif are added to its database.
        service.Stop();
        string file = Directory.EnumerateFiles(service.Home, "unified.realm", SearchOption.AllDirectories).Single();
        var root = JsonNode.Parse(File.ReadAllText(file))!;
        var tables = root["tables"]!.AsObject();
        var requests = (tables["FontSyncUnsyncRequests"] ??= new JsonArray()).AsArray();
        requests.Add(Row(ActivationChecks.MonoMd5, "sty-dejavu-sans-mono-book", "Sync"));
        requests.Add(Row(ActivationChecks.SerifMd5, "sty-dejavu-serif-book", "Unsync"));
        File.WriteAllText(file, root.ToJsonString());
        service.Start();

        SyncChecks.WaitUntil(() => Requests().All(r => SyncChecks.Text(r, "Status") is not ("Pending" or "Processing")), "both requests processed", 90);
        Assert.All(Requests(), r => Assert.Equal(("Completed", "None"), (SyncChecks.Text(r, "Status"), SyncChecks.Text(r, "ErrCode"))));

        List<JsonElement> Requests() => SyncChecks.Table(service, "FontSyncUnsyncRequests");

        JsonObject Row(string md5, string styleId, string action) => new()
        {
            ["Id"] = Guid.NewGuid().ToString(), ["UserId"] = AuthFixture.SeedUserId, ["FontMd5"] = md5, ["StyleId"] = styleId,
            ["RequestId"] = "", ["Action"] = action, ["Status"] = "Pending", ["ErrCode"] = "None", ["ErrMessage"] = "",
            ["RetryCount"] = 0, ["CreatedAt"] = JsonSerializer.SerializeToNode(DateTimeOffset.UtcNow),
        };
    }
}
