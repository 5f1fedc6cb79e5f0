/*
 * Wraps the Auth0 authentication SDK client to turn a PKCE authorization code or a refresh token
 * into a TokenSet. The constructor builds one SDK client for the configured domain, over an
 * HttpClient from the factory. Both token methods send their requests through that client and set
 * the access-token expiry from the current UTC time. Failures are logged and returned as null or
 * as an error code instead of being thrown. Dispose releases the SDK client, so the instance can't
 * make token calls after that.
 */
using Auth0.AuthenticationApi;
using Auth0.AuthenticationApi.Models;
using Auth0.Core.Exceptions;
using Microsoft.Extensions.Logging;
using Quanero.OAuth.Contracts.Enums;
using Quanero.OAuth.Contracts.Interfaces;
using Quanero.OAuth.Contracts.Models;

namespace Quanero.OAuth.Core.Wrappers;

/// <summary>
/// Auth0 SDK wrapper for IdP operations (token exchange and refresh).
/// Wraps the Auth0.AuthenticationApi SDK to provide a consistent interface for OAuth operations.
/// </summary>
public sealed class Auth0AuthApiClient : IAuthApiClient, IDisposable
{
    private readonly OAuthConfig _config;
    private readonly ILogger<Auth0AuthApiClient> _logger;
    private readonly AuthenticationApiClient _auth0Client;

    public Auth0AuthApiClient(
        OAuthConfig config,
        IHttpClientFactory httpClientFactory,
        ILogger<Auth0AuthApiClient> logger)
    {
        _config = config;
        _logger = logger;

        // Requests use the HttpClient named "Auth0", so any settings the host registered under
        // that name apply to every token call.
        var connection = new Auth0.AuthenticationApi.HttpClientAuthenticationConnection(
            httpClientFactory.CreateClient("Auth0"));

        // The scheme is added here, so Domain must be a bare host name and not a URL.
        _auth0Client = new AuthenticationApiClient(
            new Uri($"https://{_config.Domain}"),
            connection);
    }

    /// <summary>
    /// Exchanges an authorization code for tokens using PKCE flow.
    /// Sends client_id, code, code_verifier and redirect URI.
    /// </summary>
    public async Task<TokenSet?> ExchangeCodeForTokensAsync(
        string authorizationCode,
        PkceChallenge challenge,
        CancellationToken cancellationToken = default)
    {
        try
        {
            // Create token request with PKCE code_verifier
            AuthorizationCodePkceTokenRequest request = new AuthorizationCodePkceTokenRequest
            {
                ClientId = _config.ClientId,
                Code = authorizationCode,
                CodeVerifier = challenge.CodeVerifier,
                RedirectUri = _config.RedirectUri
            };

            // Exchange code for tokens via Auth0 SDK
            AccessTokenResponse tokenResponse = await _auth0Client.GetTokenAsync(request, cancellationToken);

            // ExpiresIn counts seconds from now, so 3600 gives an expiry one hour after the
            // response is handled.
            return new TokenSet
            {
                AccessToken = tokenResponse.AccessToken,
                RefreshToken = tokenResponse.RefreshToken,
                IdToken = tokenResponse.IdToken,
                AccessTokenExpiresAt = DateTimeOffset.UtcNow.AddSeconds(tokenResponse.ExpiresIn)
            };
        }
        catch (Exception ex)
        {
            // Every failure, including cancellation, ends up as null, so callers can't tell a
            // rejected code from a network error.
            _logger.LogError(ex, "Auth0 token exchange failed for client {ClientId}", _config.ClientId);
            return null;
        }
    }

    /// <summary>
    /// Refreshes tokens using a refresh token.
    /// </summary>
    public async Task<(TokenSet? Tokens, RefreshTokenErrorCode OAuthErrorCode)> RefreshTokensAsync(
        string refreshToken,
        CancellationToken cancellationToken = default)
    {
        try
        {
            RefreshTokenRequest request = new RefreshTokenRequest
            {
                ClientId = _config.ClientId,
                RefreshToken = refreshToken
            };

            AccessTokenResponse tokenResponse = await _auth0Client.GetTokenAsync(request, cancellationToken);

            TokenSet tokenSet = new TokenSet
            {
                AccessToken = tokenResponse.AccessToken,
                RefreshToken = tokenResponse.RefreshToken,
                IdToken = tokenResponse.IdToken,
                AccessTokenExpiresAt = DateTimeOffset.UtcNow.AddSeconds(tokenResponse.ExpiresIn)
            };

            return (tokenSet, RefreshTokenErrorCode.None);
        }
        catch (ErrorApiException auth0Ex)
        {
            // In OAuth, invalid_grant means the refresh token can no longer be used. This is the
            // only case that maps to RefreshTokenExpired.
            if (auth0Ex.ApiError?.Error == "invalid_grant")
            {
                _logger.LogWarning(auth0Ex, "Refresh token expired or invalid for client {ClientId}", _config.ClientId);
                return (null, RefreshTokenErrorCode.RefreshTokenExpired);
            }

            // This covers other Auth0 API errors and a missing ApiError, and all of them fall to
            // EmbeddedServiceError.
            _logger.LogError(auth0Ex, "Auth0 refresh token request failed for client {ClientId}: {Error}", 
                _config.ClientId, auth0Ex.ApiError?.Error);
            return (null, RefreshTokenErrorCode.EmbeddedServiceError);
        }
        catch (Exception ex)
        {
            // Non-API failures, such as network errors or cancellation, also map to
            // EmbeddedServiceError.
            _logger.LogError(ex, "Unexpected error refreshing tokens for client {ClientId}", _config.ClientId);
            return (null, RefreshTokenErrorCode.EmbeddedServiceError);
        }
    }

    public void Dispose()
    {
        _auth0Client.Dispose();
    }
}
