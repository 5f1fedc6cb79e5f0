using Service.Tests.Support;

namespace Service.Tests.Audit;

/// <summary>An audit event sent with TRACK_AUDIT_EVENT reaches the audit intake.</summary>
public class TrackAuditEventTests(ServiceFixture service) : IClassFixture<ServiceFixture>
{
    [Fact]
    public async Task A_tracked_audit_event_reaches_the_audit_intake()
    {
        using var dealer = service.Connect();
        string eventId = Guid.NewGuid().ToString();
        var reply = dealer.Request("TRACK_AUDIT_EVENT", new
        {
            Events = new[] { new { Operation = "appUpdate", OperationState = "success", EventTypes = new[] { "AUDIT" }, EventId = eventId, SubjectType = "user" } },
        });
        Assert.Equal("TRACK_AUDIT_EVENT_RESPONSE", reply.EventType);
        Assert.NotEqual("error", reply.Json.GetProperty("Status").GetString());

        using var http = new HttpClient();
        string received = string.Empty;
        // Delivery to the intake is not part of the reply, so the intake is polled every 500 ms
        // for up to 30 seconds; the final Contains fails if the event never arrives.
        var deadline = DateTime.UtcNow.AddSeconds(30);
        while (!received.Contains(eventId) && DateTime.UtcNow < deadline)
        {
            await Task.Delay(500);
            received = await http.GetStringAsync(service.Server.BaseUrl + "/intake/audit");
        }

        Assert.Contains(eventId, received);
    }
}
