namespace Quanero.OAuth.Contracts.Models;

/// <summary>
/// Settings of the identity provider tenant: https://{Domain} serves /authorize, /oauth/token,
/// /.well-known/jwks.json and is the ID token issuer.
/// </summary>
public class OAuthConfig
{
    public string Domain { get; init; } = string.Empty;

    public string ClientId { get; init; } = string.Empty;

    /// <summary>
    /// Redirect URI registered for the client; sent again with the code exchange.
    /// </summary>
    public string RedirectUri { get; init; } = string.Empty;
}

/// <summary>
/// Tokens returned by the identity provider for one sign-in or refresh.
/// </summary>
public class TokenSet
{
    public string AccessToken { get; init; } = string.Empty;

    /// <summary>
    /// Empty when the provider did not rotate or issue a refresh token.
    /// </summary>
    public string RefreshToken { get; init; } = string.Empty;

    public string IdToken { get; init; } = string.Empty;

    public DateTimeOffset AccessTokenExpiresAt { get; init; }
}

/// <summary>
/// One PKCE (RFC 7636) challenge: the verifier stays here, the S256 challenge and state go into
/// the authorization URL.
/// </summary>
public class PkceChallenge
{
    public string CodeVerifier { get; init; } = string.Empty;

    public string CodeChallenge { get; init; } = string.Empty;

    public string State { get; init; } = string.Empty;

    public DateTimeOffset CreatedAt { get; init; }

    public DateTimeOffset ExpiresAt { get; init; }

    public bool IsExpired => DateTimeOffset.UtcNow >= ExpiresAt;
}

/// <summary>
/// A PKCE challenge whose state carries caller data (State is its Base64url-encoded JSON).
/// </summary>
public class PkceChallengeWithData<T> : PkceChallenge where T : class
{
    public T StateData { get; init; } = default!;
}
