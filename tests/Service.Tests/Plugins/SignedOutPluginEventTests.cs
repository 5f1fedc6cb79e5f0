using Service.Tests.Support;

namespace Service.Tests.Plugins;

/// <summary>
/// Plug-in events while nobody is signed in, through the running service: a plug-in dealer registers and sends
/// the document and app events 056's PluginManagementSupervisorActor subscribes to; with nobody
/// signed in each is refused with the supervisor's not-authenticated reply on the event's
/// *_RESPONSE name: {eventType, correlationId, response: {Success false, the code's message,
/// ErrorCode "2" = NotAuthenticated}}.
/// </summary>
public sealed class SignedOutPluginEventTests(ServiceFixture service) : IClassFixture<ServiceFixture>
{
    [Fact]
    public void Plugin_document_and_app_events_while_signed_out_are_refused_as_not_authenticated()
    {
        using var plugin = service.Connect("InDesign-Plugin-ID2025");
        var document = new
        {
            SenderId = plugin.Identity,
            AppId = "indesign",
            AppName = "InDesign",
            AppVersion = "20.0",
            PluginVersion = "1.0.0",
            DocumentName = "Brochure.indd",
            DocumentPath = Path.Combine(service.Home, "Documents", "Brochure.indd"),
            FontData = new { missing = new[] { "Unknown-Regular" }, total = new[] { "Unknown-Regular", "Helvetica" } },
        };

        foreach (var eventType in new[] { "DOCUMENT_OPENED", "DOCUMENT_OPEN", "FONTS_MISSING", "DOCUMENT_CLOSED", "DOCUMENT_CLOSE", "APP_OPEN", "APP_CLOSE" })
        {
            var reply = plugin.Request(eventType, document);

            Assert.Equal(eventType + "_RESPONSE", reply.EventType);
            Assert.Equal(ServiceFixture.ServiceId, reply.Sender);
            Assert.Equal(eventType + "_RESPONSE", reply.Json.GetProperty("eventType").GetString());
            Assert.Equal(reply.CorrelationId, reply.Json.GetProperty("correlationId").GetString());
            var response = reply.Json.GetProperty("response");
            Assert.False(response.GetProperty("Success").GetBoolean(), reply.Data);
            Assert.Equal("Authentication failed. User is not authenticated.", response.GetProperty("Message").GetString());
            Assert.Equal("2", response.GetProperty("ErrorCode").GetString());
        }
    }
}
