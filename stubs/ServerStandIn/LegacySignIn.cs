// Stands in for the older service's REST sign-in (040 Login / 051 Logout: device-code style), under
// ApplicationConfig:BaseUrl + the Authentication endpoints:
//   GET  /legacy/usercode                 -> {"userCode", "deviceCode"}
//   GET  /legacy/login?machineId=&locale=&userCode=   the page the browser opens (LoginApiEndPoint
//        "/legacy/login?machineId={0}&locale={1}&userCode={2}"): signs the seeded user in for that
//        user code and publishes {"Method":"AuthenticatedUser","Args":[userCode]} on the PubNub
//        channel named by the machine id
//   GET  /legacy/verify/{userCode}        -> {"loginStatus": "initiated" | "success"}
//   POST /legacy/token  {"deviceCode"}    -> {"token": base64 of {"Cookie": "session=.."}} once signed in, else 400
//   GET  /legacy/initialization-data      (Cookie: session=..) -> the user with its company, flat; 401 otherwise
//   POST /legacy/logout                   (Cookie: session=..) ends the session
// A live session also opens POST /graphql (GraphQlApi) for the older service.
using System.Collections.Concurrent;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

namespace ServerStandIn;

public sealed class LegacySignIn
{
    private sealed class Pending
    {
        public required string DeviceCode { get; init; }
        public bool SignedIn { get; set; }
    }

    private readonly StandInState _state;
    private readonly PubNubService _pubnub;
    private readonly ConcurrentDictionary<string, Pending> _byUserCode = new();
    private readonly ConcurrentDictionary<string, string> _sessions = new();

    public LegacySignIn(StandInState state, PubNubService pubnub)
    {
        _state = state;
        _pubnub = pubnub;
    }

    public void Map(WebApplication app)
    {
        app.MapGet("/legacy/usercode", () =>
        {
            string userCode = $"{RandomNumberGenerator.GetInt32(1000, 9999)}-{RandomNumberGenerator.GetInt32(1000, 9999)}";
            string deviceCode = Convert.ToHexStringLower(RandomNumberGenerator.GetBytes(16));
            _byUserCode[userCode] = new Pending { DeviceCode = deviceCode };
            return Results.Json(new { userCode, deviceCode });
        });

        app.MapGet("/legacy/login", (HttpContext http) =>
        {
            string? userCode = http.Request.Query["userCode"];
            string? machineId = http.Request.Query["machineId"];
            if (userCode is null || !_byUserCode.TryGetValue(userCode, out Pending? pending))
            {
                return Results.BadRequest(new { error = "Unknown user code" });
            }

            pending.SignedIn = true;
            if (!string.IsNullOrEmpty(machineId))
            {
                JsonElement message = JsonSerializer.SerializeToElement(new { Method = "AuthenticatedUser", Args = new object[] { userCode } });
                _pubnub.Publish(string.Empty, machineId, message, isSignal: false);
            }

            return Results.Text($"Signed in as {_state.User.Email}. You can close this window.", "text/plain");
        });

        app.MapGet("/legacy/verify/{userCode}", (string userCode) =>
            _byUserCode.TryGetValue(userCode, out Pending? pending)
                ? Results.Json(new { loginStatus = pending.SignedIn ? "success" : "initiated" })
                : Results.NotFound(new { loginStatus = "expired" }));

        app.MapPost("/legacy/token", async (HttpContext http) =>
        {
            string? deviceCode = null;
            try
            {
                using JsonDocument body = await JsonDocument.ParseAsync(http.Request.Body);
                deviceCode = body.RootElement.TryGetProperty("deviceCode", out JsonElement d) ? d.GetString() : null;
            }
            catch (JsonException)
            {
            }

            var entry = _byUserCode.FirstOrDefault(p => p.Value.DeviceCode == deviceCode);
            if (entry.Value is not { SignedIn: true })
            {
                return Results.BadRequest(new { error = entry.Value is null ? "invalid_device_code" : "authorization_pending" });
            }

            _byUserCode.TryRemove(entry.Key, out _);
            string session = Convert.ToHexStringLower(RandomNumberGenerator.GetBytes(24));
            _sessions[session] = _state.User.Id;
            string cookie = JsonSerializer.Serialize(new { Cookie = $"session={session}" });
            return Results.Json(new { token = Convert.ToBase64String(Encoding.UTF8.GetBytes(cookie)) });
        });

        app.MapGet("/legacy/initialization-data", (HttpContext http) =>
        {
            if (Session(http) is null)
            {
                return Results.Unauthorized();
            }

            // The older service reads the answer as one flat user record (its UserDetailData).
            lock (_state.Gate)
            {
                return Results.Json(new
                {
                    GlobalUserId = _state.User.Id,
                    GlobalCustomerId = _state.Company.Id,
                    _state.User.Email,
                    _state.User.FirstName,
                    _state.User.LastName,
                    _state.User.IsActive,
                    IsAuthenticated = true,
                    IsCompanyTrial = _state.Company.IsTrial,
                    OrganizationName = _state.Company.Name,
                    CompanyDisplayName = _state.Company.Name,
                    RoleString = _state.User.Role,
                    _state.User.AllowMosaicDTInstall,
                    _state.User.AllowProductionFont,
                    _state.User.IsPrivateFontAllowed,
                }, new JsonSerializerOptions());
            }
        });

        app.MapPost("/legacy/logout", (HttpContext http) =>
            Session(http) is { } session && _sessions.TryRemove(session, out _) ? Results.Ok(new { success = true }) : Results.Unauthorized());
    }

    /// <summary>The request carries the cookie of a live older session (the older service's GraphQL calls).</summary>
    public bool HasSession(HttpContext http) => Session(http) is not null;

    private string? Session(HttpContext http)
    {
        string? session = http.Request.Cookies["session"];
        return session is not null && _sessions.ContainsKey(session) ? session : null;
    }
}
