using Quanero.OAuth.Contracts.Models;

namespace Quanero.AuthManager.Contracts.Config;

/// <summary>
/// Configuration for Auth Manager.
/// Extends OAuthConfig to ensure OAuth-related configurations are managed in a single, consistent structure.
/// </summary>
public class AuthManagerConfig : OAuthConfig
{
    /// <summary>
    /// Login page URL (relative path for Electron)
    /// Example: "/login"
    /// </summary>
    public required string LoginUrl { get; init; }

    /// <summary>
    /// Code challenge expiry in seconds
    /// </summary>
    public int CodeChallengeExpirySeconds { get; init; } = 300;

    /// <summary>
    /// Refresh Access Token when this many seconds remain until expiration
    /// </summary>
    public int AccessTokenPreRefreshWindowSeconds { get; init; } = 180;

    /// <summary>
    /// Refresh token API call timeout in seconds
    /// </summary>
    public int RefreshTokenTimeoutSeconds { get; init; } = 120;

    /// <summary>
    /// Host list used when passing the access token to validation requests.
    /// Match rules:
    /// - exact host match: "api.example.com"
    /// - wildcard host match: "*.example.com"
    /// </summary>
    public string[] AccessTokenBlockedHosts { get; init; } = [];

    /// <summary>
    /// URL used for access token checks against the additional server.
    /// When empty, OAuthConfig.UserInfoUrl is used.
    /// </summary>
    public string AccessTokenValidationUrl { get; set; } = string.Empty;

    /// <summary>
    /// HttpClient name used for access token checks against the additional server.
    /// </summary>
    public string AccessTokenValidationClientName { get; init; } = string.Empty;

    /// <summary>
    /// HTTP method used for access token checks against the additional server.
    /// </summary>
    public HttpMethod AccessTokenValidationMethod { get; set; } = HttpMethod.Head;

    /// <summary>
    /// Controls whether a second login is allowed to start while another login is still valid.
    /// - true: Keep existing sessions and allow concurrent login
    /// - false: Revert the latest session and block second login
    /// </summary>
    public bool AllowMultiEmailLogin { get; set; } = true;
}
