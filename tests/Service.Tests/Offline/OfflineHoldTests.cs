using Service.Tests.Support;

namespace Service.Tests.Offline;

/// <summary>The running service with the network monitor checking the stand-in's monitor URL every second
/// and analytics sent 200 ms after the last event (as audit is), so events not held would arrive within the test's wait.</summary>
public sealed class OfflineFixture() : ServiceFixture("""
    {
      "NetworkStatus": { "UpToDownCheckIntervalSeconds": 1, "DownToUpCheckIntervalSeconds": 1, "TransitionCheckIntervalInSeconds": 1 },
      "Analytics": { "Adobe": { "DebounceDelayMs": 200 } }
    }
    """);

/// <summary>
/// Offline hold: when the monitor URL stops answering, GET_OFFLINE_STATE says offline and audit and
/// analytics hold their events; they reach the intakes once it answers again.
/// </summary>
public class OfflineHoldTests(OfflineFixture service) : IClassFixture<OfflineFixture>
{
    [Fact]
    public async Task Events_are_held_while_offline_and_delivered_when_the_monitor_url_answers_again()
    {
        using var dealer = service.Connect();
        using var http = new HttpClient();
        await http.PostAsync(service.Server.BaseUrl + "/test/network?up=false", null);
        var deadline = DateTime.UtcNow.AddSeconds(30);
        while (dealer.Request("GET_OFFLINE_STATE").Json.GetProperty("isOnline").GetBoolean())
        {
            Assert.True(DateTime.UtcNow < deadline, "GET_OFFLINE_STATE did not turn offline");
            await Task.Delay(500);
        }

        // "update" is a lifecycle operation: the audit event also goes to analytics, stamped with OccurredAt.
        string eventId = Guid.NewGuid().ToString();
        const string Marker = "2001-02-03T04:05:06.789Z";
        var reply = dealer.Request("TRACK_AUDIT_EVENT", new
        {
            Events = new[] { new { Operation = "update", OperationState = "success", EventTypes = new[] { "AUDIT" }, EventId = eventId, SubjectType = "user", OccurredAt = Marker } },
        });
        Assert.NotEqual("error", reply.Json.GetProperty("Status").GetString());

        await Task.Delay(TimeSpan.FromSeconds(3));
        Assert.DoesNotContain(eventId, await http.GetStringAsync(service.Server.BaseUrl + "/intake/audit"));
        Assert.DoesNotContain(Marker, await http.GetStringAsync(service.Server.BaseUrl + "/intake/analytics"));

        await http.PostAsync(service.Server.BaseUrl + "/test/network?up=true", null);
        string audit = string.Empty, analytics = string.Empty;
        deadline = DateTime.UtcNow.AddSeconds(30);
        while (!(audit.Contains(eventId) && analytics.Contains(Marker)) && DateTime.UtcNow < deadline)
        {
            await Task.Delay(500);
            audit = await http.GetStringAsync(service.Server.BaseUrl + "/intake/audit");
            analytics = await http.GetStringAsync(service.Server.BaseUrl + "/intake/analytics");
        }

        Assert.Contains(eventId, audit);
        Assert.Contains(Marker, analytics);
    }
}
