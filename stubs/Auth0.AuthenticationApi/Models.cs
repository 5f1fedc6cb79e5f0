// Replaces the unserved package Auth0.AuthenticationApi: the token request and response models
// the parts use (authorization code with PKCE, refresh token, access token response).
using System.Text.Json.Serialization;

namespace Auth0.AuthenticationApi.Models;

/// <summary>grant_type=authorization_code with a PKCE code_verifier.</summary>
public class AuthorizationCodePkceTokenRequest
{
    public string ClientId { get; set; } = string.Empty;
    public string Code { get; set; } = string.Empty;
    public string CodeVerifier { get; set; } = string.Empty;
    public string RedirectUri { get; set; } = string.Empty;
}

/// <summary>grant_type=refresh_token.</summary>
public class RefreshTokenRequest
{
    public string ClientId { get; set; } = string.Empty;
    public string RefreshToken { get; set; } = string.Empty;
}

/// <summary>The JSON body of a successful /oauth/token answer.</summary>
public class AccessTokenResponse
{
    [JsonPropertyName("access_token")]
    public string AccessToken { get; set; } = string.Empty;

    [JsonPropertyName("refresh_token")]
    public string RefreshToken { get; set; } = string.Empty;

    [JsonPropertyName("id_token")]
    public string IdToken { get; set; } = string.Empty;

    [JsonPropertyName("token_type")]
    public string TokenType { get; set; } = string.Empty;

    /// <summary>Lifetime of the access token in seconds.</summary>
    [JsonPropertyName("expires_in")]
    public int ExpiresIn { get; set; }
}
