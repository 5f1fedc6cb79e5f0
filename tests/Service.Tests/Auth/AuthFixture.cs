using Backend.Tests.Support;
using System.Diagnostics;
using System.Net;
using System.Text.Json;
using Service.Tests.Support;

namespace Service.Tests.Auth;

/// <summary>
/// The running service with every server URL pointed at a stand-in server of its own that also
/// serves HTTPS (sign-in token calls go to https://{AuthManager:Domain}). Before anything starts,
/// stubs/ServerStandIn/trust-cert.sh makes the machine trust the stand-in's certificate (kept in the
/// stand-in's default cert dir). The service's PATH starts with a folder holding xdg-open, a link to
/// stubs/ServerStandIn/browser.sh, so the browser .NET opens for sign-in is the browser stand-in.
/// </summary>
public sealed class AuthFixture : ServiceFixture
{
    public const string SeedUserId = "5b7f2c1e-3d4a-4e8b-9c2f-1a6d8e0b7c31";
    public const string SeedEmail = "designer@standin.test";

    /// <summary>Where the authorize redirect goes (AuthManager:RedirectUri); the test plays the front end there
    /// (SERVICE_TESTS_REDIRECT_PORT lets two test runs on one machine use different ports).</summary>
    public static readonly int RedirectPort =
        int.TryParse(System.Environment.GetEnvironmentVariable("SERVICE_TESTS_REDIRECT_PORT"), out int port) ? port : 5093;

    private static int _nextHttpPort, _nextHttpsPort;
    private readonly Process _standIn;

    public AuthFixture() : base(Settings(_nextHttpPort = StandInServer.FreePort(), _nextHttpsPort = StandInServer.FreePort()), start: false)
    {
        HttpPort = _nextHttpPort;
        HttpsPort = _nextHttpsPort;
        Trust();

        string bin = Path.Combine(Root, "bin");
        Directory.CreateDirectory(bin);
        File.CreateSymbolicLink(Path.Combine(bin, "xdg-open"), Path.Combine(RepoRoot, "stubs", "ServerStandIn", "browser.sh"));
        Environment["PATH"] = bin + ":" + System.Environment.GetEnvironmentVariable("PATH");

        _standIn = Process.Start(new ProcessStartInfo("dotnet")
        {
            ArgumentList = { Path.Combine(AppContext.BaseDirectory, "ServerStandIn.dll"), HttpPort.ToString(), "--https-port", HttpsPort.ToString() },
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            UseShellExecute = false,
        })!;
        _standIn.OutputDataReceived += (_, _) => { };
        _standIn.ErrorDataReceived += (_, _) => { };
        _standIn.BeginOutputReadLine();
        _standIn.BeginErrorReadLine();
        WaitForStandIn();
        Start();
    }

    public int HttpPort { get; }
    public int HttpsPort { get; }
    public string HttpUrl => $"http://127.0.0.1:{HttpPort}";
    public string HttpsUrl => $"https://127.0.0.1:{HttpsPort}";

    /// <summary>POSTs to one of the stand-in's test hooks (e.g. /test/tamper, /test/revoke).</summary>
    public void StandInHook(string path)
    {
        using var http = new HttpClient();
        http.PostAsync(HttpUrl + path, null).GetAwaiter().GetResult().EnsureSuccessStatusCode();
    }

    /// <summary>The auth state name GET_AUTH_STATUS reports.</summary>
    public static string State(Dealer dealer) => dealer.Request("GET_AUTH_STATUS").Json.GetProperty("StringifiedState").GetString()!;

    /// <summary>Signs out when signed in, so a test starts signed out.</summary>
    public static void EnsureSignedOut(Dealer dealer)
    {
        if (State(dealer) == "LoggedIn")
        {
            Assert.True(dealer.Request("START_LOGOUT", timeout: TimeSpan.FromSeconds(60)).Json.GetProperty("Success").GetBoolean());
        }
    }

    /// <summary>
    /// The sign-in as a front end does it: START_LOGIN (the service opens the authorize URL with the
    /// browser stand-in), the redirect with code and state arrives at the redirect URI, COMPLETE_LOGIN
    /// hands them to the service. Returns the COMPLETE_LOGIN_RESPONSE.
    /// </summary>
    public static Reply SignIn(Dealer dealer)
    {
        // The redirect URI's port is fixed, so test classes running side by side sign in in turn.
        lock (RedirectPortGate)
        {
            return SignInAlone(dealer);
        }
    }

    /// <summary>The same sign-in naming the organisation to sign in to (START_LOGIN's targetOrgId).</summary>
    public static Reply SignIn(Dealer dealer, string targetOrgId)
    {
        lock (RedirectPortGate)
        {
            return SignInAlone(dealer, new { openBrowser = true, targetOrgId });
        }
    }

    private static readonly object RedirectPortGate = new();

    private static Reply SignInAlone(Dealer dealer, object? startLogin = null)
    {
        using var listener = new HttpListener();
        listener.Prefixes.Add($"http://127.0.0.1:{RedirectPort}/");
        listener.Start();
        var redirect = listener.GetContextAsync();

        var start = dealer.Request("START_LOGIN", startLogin ?? new { openBrowser = true });
        Assert.True(start.Json.GetProperty("Success").GetBoolean(), start.ToString());
        Assert.True(redirect.Wait(TimeSpan.FromSeconds(30)), "the browser stand-in did not deliver the redirect");
        var context = redirect.Result;
        string? code = context.Request.QueryString["code"];
        string? state = context.Request.QueryString["state"];
        context.Response.StatusCode = 200;
        context.Response.Close();
        Assert.False(string.IsNullOrEmpty(code), context.Request.Url?.ToString());

        return dealer.Request("COMPLETE_LOGIN", new { code, state }, timeout: TimeSpan.FromSeconds(60));
    }

    private static string Settings(int http, int https)
    {
        string url = $"http://127.0.0.1:{http}";
        string secure = $"https://127.0.0.1:{https}";
        string redirect = Uri.EscapeDataString($"http://127.0.0.1:{RedirectPort}/callback");
        return JsonSerializer.Serialize(new Dictionary<string, object>
        {
            ["Pubnub"] = new { Origin = url },
            ["AuthManager"] = new
            {
                Domain = $"127.0.0.1:{https}",
                RedirectUri = $"http://127.0.0.1:{RedirectPort}/callback",
                LoginUrl = secure + "/authorize?response_type=code&client_id={0}&code_challenge={1}&code_challenge_method=S256&state={2}&scope=openid%20profile%20email%20offline_access&redirect_uri=" + redirect,
                AccessTokenValidationUrl = secure + "/oauth/validate",
                AccessTokenBlockedHosts = new[] { $"127.0.0.1:{https}" }
            },
            ["Network"] = new
            {
                Clients = new Dictionary<string, object>
                {
                    ["GraphStrawberryClient"] = new { BaseUrl = url + "/graphql" },
                    ["DOWNLOAD"] = new { BaseUrl = url + "/" },
                    ["NetworkStatus"] = new { BaseUrl = url + "/" },
                    ["DiscoverySearchClient"] = new { BaseUrl = url + "/discovery/" },
                    ["Audit"] = new { BaseUrl = url + "/intake/audit/" },
                    ["AdobeAnalytics"] = new { BaseUrl = url + "/intake/analytics/" },
                    ["Pubnub"] = new { BaseUrl = url + "/" },
                    ["Auth0"] = new { BaseUrl = secure + "/" },
                    ["JwksSigningKeyProvider"] = new { BaseUrl = secure + "/" },
                    ["AuthValidation"] = new { BaseUrl = secure + "/" }
                }
            },
            ["Analytics"] = new { Adobe = new { RequestUrl = url + "/intake/analytics/adobe/collection/batch" } },
            ["Audit"] = new { BaseUrl = url + "/intake/audit" },
            ["OfflineMode"] = new { NetworkMonitorUrl = url + "/network/ping" }
        });
    }

    private static void Trust()
    {
        using var script = Process.Start(new ProcessStartInfo("sh", [Path.Combine(RepoRoot, "stubs", "ServerStandIn", "trust-cert.sh")])
        {
            RedirectStandardOutput = true,
            RedirectStandardError = true,
        })!;
        string output = script.StandardOutput.ReadToEnd() + script.StandardError.ReadToEnd();
        script.WaitForExit();
        if (script.ExitCode != 0) throw new InvalidOperationException("trust-cert.sh failed (needs root): " + output);
    }

    private void WaitForStandIn()
    {
        using var http = new HttpClient();
        var deadline = DateTime.UtcNow.AddSeconds(30);
        while (true)
        {
            try
            {
                if (http.GetAsync(HttpUrl + "/").GetAwaiter().GetResult().IsSuccessStatusCode) return;
            }
            catch (HttpRequestException) when (DateTime.UtcNow < deadline)
            {
            }

            Thread.Sleep(200);
        }
    }

    public override void Dispose()
    {
        base.Dispose();
        if (!_standIn.HasExited) _standIn.Kill(entireProcessTree: true);
        _standIn.Dispose();
    }
}
