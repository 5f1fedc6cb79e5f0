/*
 * Every option has a default: no expiry override, browser opening on, empty version.
 */
namespace Quanero.AuthManager.Contracts.ActorMessages;

public sealed record StartLogin(
    int? CodeChallengeExpirySeconds = null,
    bool OpenBrowser = true,
    string XTrayVersion = "",
    string? Lang = null,
    string? OrgId = null);
