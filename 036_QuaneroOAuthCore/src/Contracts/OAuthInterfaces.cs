using Quanero.OAuth.Contracts.Enums;
using Quanero.OAuth.Contracts.Models;

namespace Quanero.OAuth.Contracts.Interfaces;

/// <summary>
/// Token calls against the identity provider.
/// </summary>
public interface IAuthApiClient
{
    /// <summary>
    /// Returns null when the exchange fails for any reason.
    /// </summary>
    Task<TokenSet?> ExchangeCodeForTokensAsync(string authorizationCode, PkceChallenge challenge,
        CancellationToken cancellationToken = default);

    Task<(TokenSet? Tokens, RefreshTokenErrorCode OAuthErrorCode)> RefreshTokensAsync(string refreshToken,
        CancellationToken cancellationToken = default);
}

public interface IAuthApiClientFactory
{
    IAuthApiClient CreateAuth0IdPClient(OAuthConfig config);
}

public interface IHmacProvider
{
    string ComputeHash(string message, string secret);

    bool VerifyHash(string message, string secret, string signature);
}

public interface IPkceGenerator
{
    PkceChallengeWithData<T> Generate<T>(int expirySeconds, T stateData) where T : class;
}

/// <summary>
/// Per-user token storage in the secure vault.
/// </summary>
public interface ISecureTokenStore
{
    Task<string?> GetTokenAsync(string userId, string keyName);

    Task<bool> SaveTokenAsync(string userId, string keyName, string token);

    Task<bool> RemoveTokenAsync(string userId, string keyName);
}
