using System.Text;
using System.Text.Json;
using Service.Tests.Support;

namespace Service.Tests.Requests;

/// <summary>The simple requests through the running service's coordinator, answered from real state.</summary>
public class RequestTests(ServiceFixture service) : IClassFixture<ServiceFixture>
{
    /// <summary>
    /// ToString gives a string's value without quotes, and the raw JSON text for other kinds.
    /// </summary>
    private static string Str(JsonElement json, string name) => json.GetProperty(name).ToString();

    [Fact]
    public void Device_info_and_analytics_snapshot_describe_this_machine()
    {
        using var dealer = service.Connect();
        var device = dealer.Request("GET_DEVICE_INFO");
        var snapshot = dealer.Request("GET_ANALYTICS_CONTEXT_SNAPSHOT");

        Assert.Equal("DEVICE_INFO_RESPONSE", device.EventType);
        string deviceId = Str(device.Json, "DeviceId");
        Assert.False(string.IsNullOrEmpty(deviceId));
        Assert.False(string.IsNullOrEmpty(Str(device.Json, "UniqueId")));
        Assert.Equal("GET_ANALYTICS_CONTEXT_SNAPSHOT_RESPONSE", snapshot.EventType);
        // No test in this class signs in, so the shared service stays signed out.
        Assert.False(snapshot.Json.GetProperty("IsLoggedIn").GetBoolean());
        var app = snapshot.Json.GetProperty("AppDetails");
        Assert.Equal(deviceId, Str(app, "DeviceId"));
        Assert.Equal("mac", Str(app, "Platform"));
        // The service runs on this machine, so its OS version must equal the test process's.
        Assert.Equal(Environment.OSVersion.Version.ToString(), Str(app, "OsVersion"));
    }

    [Fact]
    public void Background_service_state_offline_state_and_updater_context()
    {
        using var dealer = service.Connect();

        var state = dealer.Request("GET_BACKGROUND_SERVICE_STATE");
        Assert.True(state.Json.GetProperty("Success").GetBoolean());
        Assert.Equal("Initialized", Str(state.Json, "State"));

        // The stand-in server answers the network check, so the service is online.
        var offline = dealer.Request("GET_OFFLINE_STATE");
        Assert.Equal("GET_OFFLINE_STATE_RESPONSE", offline.EventType);
        Assert.True(offline.Json.GetProperty("success").GetBoolean());
        Assert.True(offline.Json.GetProperty("isOnline").GetBoolean());

        // Signed out: success with empty ids.
        var updater = dealer.Request("GET_UPDATER_CONTEXT");
        Assert.Equal("GET_UPDATER_CONTEXT_RESPONSE", updater.EventType);
        Assert.True(updater.Json.GetProperty("Success").GetBoolean());
        Assert.Equal("", Str(updater.Json, "UserId"));
        Assert.Equal("", Str(updater.Json, "CompanyId"));
    }

    [Fact]
    public void Panel_config_gives_the_configured_graphql_url_and_version_details_need_sign_in()
    {
        using var dealer = service.Connect();

        var panel = dealer.Request("GET_PANEL_CONFIG");
        Assert.True(panel.Json.GetProperty("success").GetBoolean());
        // The configured server URL with /graphql appended.
        Assert.Equal(service.Server.BaseUrl + "/graphql", Str(panel.Json, "baseUrl"));

        var version = dealer.Request("GET_VERSION_DETAILS");
        Assert.Equal("GET_VERSION_DETAILS_RESPONSE", version.EventType);
        var payload = version.Json.GetProperty("payload");
        Assert.False(payload.GetProperty("success").GetBoolean());
        // The same "2" code for not signed in that the plug-in events carry, here as lower-case
        // errorCode.
        Assert.Equal("2", Str(payload, "errorCode"));
    }

    [Fact]
    public void NextGen_preferences_set_then_get()
    {
        using var dealer = service.Connect();
        // DOC is the default. The service is shared across the class, so the test sets it back to
        // DOC before the end.
        Assert.Equal("DOC", Str(dealer.Request("GET_NEXTGEN_PREFERENCES").Json, "FontDeactivation"));

        var set = dealer.Request("SET_NEXTGEN_PREFERENCE", new { Key = "fontDeactivation", Value = "APP" });
        Assert.Equal("SET_NEXTGEN_PREFERENCE_RESPONSE", set.EventType);
        Assert.True(set.Json.GetProperty("Success").GetBoolean(), set.Data);
        // NEVER is not an accepted value. It is refused, and the stored APP stays, as the get
        // below shows.
        var rejected = dealer.Request("SET_NEXTGEN_PREFERENCE", new { Key = "fontDeactivation", Value = "NEVER" });
        Assert.False(rejected.Json.GetProperty("Success").GetBoolean(), rejected.Data);

        var get = dealer.Request("GET_NEXTGEN_PREFERENCES");
        Assert.Equal("GET_NEXTGEN_PREFERENCES_RESPONSE", get.EventType);
        Assert.Equal("APP", Str(get.Json, "FontDeactivation"));
        dealer.Request("SET_NEXTGEN_PREFERENCE", new { Key = "fontDeactivation", Value = "DOC" });

        // A plist change notification (no reply by design) applies the stored preference to the
        // runtime settings of the plug-in management.
        dealer.Send("PLIST_CHANGE", new { });
        // Polls the service output for up to 15 s. The text is matched verbatim, including each
        // value's casing.
        var deadline = DateTime.UtcNow.AddSeconds(15);
        while (!service.Output.Contains("DeactivateOnDocumentClose=True") && DateTime.UtcNow < deadline) Thread.Sleep(200);
        Assert.Contains("DeactivateOnAppClose=true, DeactivateOnDocumentClose=True", service.Output);
    }

    [Fact]
    public void App_deprecated_blocked_set_get_clear()
    {
        using var dealer = service.Connect();

        var set = dealer.Request("SET_APP_DEPRECATED_BLOCKED", new { AppDeprecatedAndBlocked = true, BlockedAtAppVersion = "1.2.3" });
        Assert.Equal("SET_APP_DEPRECATED_BLOCKED_RESPONSE", set.EventType);
        Assert.True(set.Json.GetProperty("Success").GetBoolean(), set.Data);
        var get = dealer.Request("GET_APP_DEPRECATED_BLOCKED");
        Assert.Equal("GET_APP_DEPRECATED_BLOCKED_RESPONSE", get.EventType);
        Assert.True(get.Json.GetProperty("AppDeprecatedAndBlocked").GetBoolean(), get.Data);
        Assert.Equal("1.2.3", Str(get.Json, "BlockedAtAppVersion"));

        // After the clear, the flag reads false again.
        var clear = dealer.Request("CLEAR_APP_DEPRECATED_BLOCKED");
        Assert.Equal("CLEAR_APP_DEPRECATED_BLOCKED_RESPONSE", clear.EventType);
        Assert.True(clear.Json.GetProperty("Success").GetBoolean(), clear.Data);
        var after = dealer.Request("GET_APP_DEPRECATED_BLOCKED");
        Assert.False(after.Json.GetProperty("AppDeprecatedAndBlocked").GetBoolean(), after.Data);
    }

    [Fact]
    public void Proxy_credentials_set_then_get()
    {
        using var dealer = service.Connect();
        const string proxy = "http://proxy.example.test:3128";

        // Credentials are stored per ProxyUri.
        var set = dealer.Request("SET_PROXY_CREDENTIALS", new { ProxyUri = proxy, Username = "alice", Password = "s3cret" });
        Assert.Equal("SET_PROXY_CREDENTIALS_RESPONSE", set.EventType);
        Assert.True(set.Json.GetProperty("IsSuccess").GetBoolean(), set.Data);

        var get = dealer.Request("GET_PROXY_CREDENTIALS", new { ProxyUri = proxy });
        Assert.Equal("GET_PROXY_CREDENTIALS_RESPONSE", get.EventType);
        Assert.True(get.Json.GetProperty("IsSuccess").GetBoolean(), get.Data);
        Assert.Equal("alice", Str(get.Json, "Username"));
        Assert.Equal("s3cret", Str(get.Json, "Password"));

        var other = dealer.Request("GET_PROXY_CREDENTIALS", new { ProxyUri = "http://other.example.test:8080" });
        // A different ProxyUri must not return the stored username.
        Assert.NotEqual("alice", other.Json.GetProperty("Username").ToString());
    }

    [Fact]
    public void A_malformed_or_empty_body_gets_the_error_reply()
    {
        using (var dealer = service.Connect())
        {
            // A body that is not JSON is still answered on the request's response name, with
            // Success false.
            var malformed = dealer.Request("GET_DEVICE_INFO", "not json");
            Assert.Equal("DEVICE_INFO_RESPONSE", malformed.EventType);
            Assert.False(malformed.Json.GetProperty("Success").GetBoolean());
            Assert.Contains("deserialize", Str(malformed.Json, "Message"));
        }

        // 005's client refuses empty data: the frames go out as they are.
        const string identity = "SERVICE_TESTS_RAW";
        using var raw = service.ConnectRaw(identity);
        string correlationId = Guid.NewGuid().ToString();
        List<byte[]>? reply = null;
        var deadline = DateTime.UtcNow.AddSeconds(15);
        // Resends with the same correlation id every 2 s until a reply arrives or 15 s pass.
        while (reply is null && DateTime.UtcNow < deadline)
        {
            // Frames: service id, event type, the message with empty data, correlation id. In the
            // reply, [1] is the event type and [2] the message.
            raw.Send(Encoding.UTF8.GetBytes(ServiceFixture.ServiceId), Encoding.UTF8.GetBytes("GET_DEVICE_INFO"),
                RawDealer.Message("GET_DEVICE_INFO", identity, "", correlationId), Encoding.UTF8.GetBytes(correlationId));
            reply = raw.ReceiveFor(correlationId, TimeSpan.FromSeconds(2));
        }

        Assert.NotNull(reply);
        Assert.Equal("DEVICE_INFO_RESPONSE", Encoding.UTF8.GetString(reply[1]));
        var json = JsonDocument.Parse(RawDealer.DataOf(reply[2])).RootElement;
        Assert.False(json.GetProperty("Success").GetBoolean(), RawDealer.DataOf(reply[2]));
    }
}
