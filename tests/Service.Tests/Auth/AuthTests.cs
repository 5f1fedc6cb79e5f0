using Service.Tests.Support;

namespace Service.Tests.Auth;

/// <summary>
/// Sign-in, sign-out and tokens through the running service: a dealer (MT_TRAY_CLIENT) plays the front end; sign-in goes
/// through the stand-in identity provider and the browser stand-in.
/// </summary>
public sealed class AuthTests(AuthFixture service) : IClassFixture<AuthFixture>
{
    /// <summary>
    /// The tests use this request only to see whether something that needs sign-in is refused or
    /// answered.
    /// </summary>
    private static readonly object VersionDetails = new { md5s = new[] { "0123456789abcdef0123456789abcdef" } };

    /// <summary>
    /// The refusal is matched as raw text, so it relies on the reply being written with no spaces
    /// around the colons.
    /// </summary>
    private static bool Refused(Reply reply) =>
        reply.Data.Contains("\"errorCode\":\"2\"") && reply.Data.Contains("not authenticated");

    [Fact]
    public void SignIn_GivesTheSeedUser_AndOpensRequestsThatNeedSignIn()
    {
        using var dealer = service.Connect("MT_TRAY_AUTH_SIGNIN");
        // The tests share one service, so each one starts from EnsureSignedOut rather than from
        // whatever state another test left.
        AuthFixture.EnsureSignedOut(dealer);
        Assert.Equal("LoggedOut", AuthFixture.State(dealer));
        // This is checked before sign-in so the later success shows that sign-in is what opened
        // the request.
        Assert.True(Refused(dealer.Request("GET_VERSION_DETAILS", VersionDetails)));

        var complete = AuthFixture.SignIn(dealer);

        Assert.True(complete.Json.GetProperty("Success").GetBoolean(), complete.ToString());
        var status = dealer.Request("GET_AUTH_STATUS").Json;
        Assert.Equal("LoggedIn", status.GetProperty("StringifiedState").GetString());
        var user = status.GetProperty("StateData").GetProperty("User");
        Assert.Equal(AuthFixture.SeedUserId, user.GetProperty("UserId").GetString());
        Assert.Equal(AuthFixture.SeedEmail, user.GetProperty("Email").GetString());
        var details = dealer.Request("GET_VERSION_DETAILS", VersionDetails);
        Assert.False(Refused(details), details.ToString());
        Assert.True(details.Json.GetProperty("Success").GetBoolean(), details.ToString());
    }

    [Fact]
    public void SignOut_ClosesTheSession_AndRequestsNeedSignInAgain()
    {
        using var dealer = service.Connect("MT_TRAY_AUTH_SIGNOUT");
        AuthFixture.EnsureSignedOut(dealer);
        Assert.True(AuthFixture.SignIn(dealer).Json.GetProperty("Success").GetBoolean());

        var logout = dealer.Request("START_LOGOUT", timeout: TimeSpan.FromSeconds(60));

        Assert.True(logout.Json.GetProperty("Success").GetBoolean(), logout.ToString());
        Assert.Equal("LoggedOut", AuthFixture.State(dealer));
        // The state change is an event of its own, so it is waited for apart from the reply.
        dealer.WaitFor(r => r.EventType == "AUTH_STATE_CHANGED" && r.Data.Contains("\"ReasonString\":\"LogoutCompleted\""));
        Assert.True(Refused(dealer.Request("GET_VERSION_DETAILS", VersionDetails)));
    }

    [Fact]
    public void RefreshToken_GivesANewAccessToken_AndARevokedRefreshTokenIsRefused()
    {
        using var dealer = service.Connect("MT_TRAY_AUTH_REFRESH");
        AuthFixture.EnsureSignedOut(dealer);
        var signIn = AuthFixture.SignIn(dealer);
        string first = signIn.Json.GetProperty("AccessToken").GetString()!;

        var refreshed = dealer.Request("REFRESH_TOKEN", timeout: TimeSpan.FromSeconds(60));

        Assert.True(refreshed.Json.GetProperty("Success").GetBoolean(), refreshed.ToString());
        string second = refreshed.Json.GetProperty("AccessToken").GetString()!;
        // A refresh must issue a different token, not hand back the first one.
        Assert.NotEqual(first, second);
        // The pushed event must carry the new token too, not only the reply.
        dealer.WaitFor(r => r.EventType == "ACCESS_TOKEN_REFRESHED" && r.Data.Contains(second));

        // After the revoke, the same request must report failure.
        service.StandInHook("/test/revoke");
        var refused = dealer.Request("REFRESH_TOKEN", timeout: TimeSpan.FromSeconds(60));
        Assert.False(refused.Json.GetProperty("Success").GetBoolean(), refused.ToString());
    }

    [Fact]
    public void TamperedToken_IsRefused_AndTheUserStaysSignedOut()
    {
        using var dealer = service.Connect("MT_TRAY_AUTH_TAMPER");
        AuthFixture.EnsureSignedOut(dealer);
        // The hook is set before SignIn so the token issued for this sign-in is the tampered one.
        service.StandInHook("/test/tamper");

        var complete = AuthFixture.SignIn(dealer);

        Assert.False(complete.Json.GetProperty("Success").GetBoolean(), complete.ToString());
        // Any state but LoggedIn counts as staying signed out.
        Assert.NotEqual("LoggedIn", AuthFixture.State(dealer));
        Assert.True(Refused(dealer.Request("GET_VERSION_DETAILS", VersionDetails)));
    }
}

/// <summary>The switch leaves two signed-in workspaces behind, so it runs on a service of its own.</summary>
public sealed class WorkspaceSwitchTests(AuthFixture service) : IClassFixture<AuthFixture>
{
    [Fact]
    public void SwitchWorkspace_BetweenTwoSignedInOrganisations_ShowsTheOtherWorkspace_RestartsSync_AndRefusesAnUnknownOne()
    {
        // The seed user's second organisation (seed.json "memberships"): its own profile id and company.
        const string partnerOrgId = "org_standin2002", partnerUserId = "9e4a7d25-6c1b-4f83-a0d2-3b5c8e1f7a42";
        using var dealer = service.Connect("MT_TRAY_AUTH_SWITCH");
        AuthFixture.EnsureSignedOut(dealer);
        Assert.True(AuthFixture.SignIn(dealer).Json.GetProperty("Success").GetBoolean());
        // The second sign-in keeps the first workspace, so after it the current user is the
        // partner organisation's profile.
        var second = AuthFixture.SignIn(dealer, partnerOrgId);
        Assert.True(second.Json.GetProperty("Success").GetBoolean(), second.ToString());
        Assert.Equal(partnerUserId, User(dealer).GetProperty("UserId").GetString());
        Assert.Equal("Stand-in Press Partners", User(dealer).GetProperty("CompanyName").GetString());
        // Events before this count come from the two sign-ins; After accepts only later ones, so
        // an earlier WorkspaceSwitched or sync event cannot satisfy it.
        int seen = dealer.Received.Count;
        Reply After(string eventType, string text) =>
            dealer.WaitFor(r => r.EventType == eventType && r.Data.Contains(text) && dealer.Received.Skip(seen).Contains(r));

        var back = dealer.Request("SWITCH_WORKSPACE", new { userId = AuthFixture.SeedUserId });

        Assert.True(back.Json.GetProperty("Success").GetBoolean(), back.ToString());
        After("AUTH_STATE_CHANGED", "\"ReasonString\":\"WorkspaceSwitched\"");
        Assert.Equal("LoggedIn", AuthFixture.State(dealer));
        Assert.Equal(AuthFixture.SeedUserId, User(dealer).GetProperty("UserId").GetString());
        Assert.Equal("Stand-in Type Studio", User(dealer).GetProperty("CompanyName").GetString());
        // The workspace left is queued for cleanup; sync starts again for the one switched to.
        After("CLEANUP_PROGRESS_CHANGED", $"\"UserId\":\"{partnerUserId}\"");
        After("SYNC_PROGRESS_CHANGED", $"\"UserId\":\"{AuthFixture.SeedUserId}\"");
        // An id that matches no signed-in workspace must fail.
        var unknown = dealer.Request("SWITCH_WORKSPACE", new { userId = "no-such-workspace-user" });
        Assert.False(unknown.Json.GetProperty("Success").GetBoolean(), unknown.ToString());
    }

    private static System.Text.Json.JsonElement User(Dealer dealer) =>
        dealer.Request("GET_AUTH_STATUS").Json.GetProperty("StateData").GetProperty("User");
}
