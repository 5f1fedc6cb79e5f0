using Quanero.AuthManager.Contracts.Enums;
using Quanero.OAuth.Contracts.Models;

namespace Quanero.AuthManager.Contracts.Models;

/// <summary>
/// Result of token refresh operation.
/// </summary>
/// <param name="Tokens">Tokens if successful, otherwise null</param>
/// <param name="ErrorCode">Error code on failure</param>
/// <param name="Exception">Exception details if any</param>
public sealed record TokenRefreshResult(TokenSet? Tokens, TokenRefreshErrorCode ErrorCode, Exception? Exception = null)
{
    /// <summary>
    /// Creates a failure result
    /// </summary>
    public static TokenRefreshResult Error(TokenRefreshErrorCode errorCode, Exception? exception = null)
        => new(null, errorCode, exception);

    /// <summary>
    /// Creates a success result
    /// </summary>
    public static TokenRefreshResult Succeeded(TokenSet tokens)
        => new(tokens, TokenRefreshErrorCode.None);
}
