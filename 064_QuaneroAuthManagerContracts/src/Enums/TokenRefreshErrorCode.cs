namespace Quanero.AuthManager.Contracts.Enums;

/// <summary>
/// Represents error codes specific to token refresh operations.
/// </summary>
public enum TokenRefreshErrorCode
{
    /// <summary>
    /// No error occurred during token refresh.
    /// </summary>
    None,

    /// <summary>
    /// The refresh token has expired and cannot be used to obtain new tokens.
    /// </summary>
    RefreshTokenExpired,

    /// <summary>
    /// The token refresh operation failed for an unspecified reason.
    /// </summary>
    RefreshFailed,

    /// <summary>
    /// No refresh token was found in storage for the specified user.
    /// </summary>
    RefreshTokenNotFound,

    /// <summary>
    /// The access token is invalid or has expired.
    /// </summary>
    AccessTokenInvalid,

    // Codes the auth manager reports; NoError and Success are the same as None.
    SessionExpired,
    MissingRefreshToken,
    InvalidRefreshToken,
    ValidationFailed,
    TokenRequired,
    NoError = None,
    Success = None
}
