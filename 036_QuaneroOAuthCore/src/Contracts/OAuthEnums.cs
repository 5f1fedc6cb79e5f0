namespace Quanero.OAuth.Contracts.Enums;

/// <summary>
/// Outcome of a refresh-token call.
/// </summary>
public enum RefreshTokenErrorCode
{
    None,

    /// <summary>
    /// The provider answered invalid_grant: the refresh token is expired, revoked or unknown.
    /// </summary>
    RefreshTokenExpired,

    /// <summary>
    /// Any other provider error, a network failure or a cancellation.
    /// </summary>
    EmbeddedServiceError,

    // Names the auth manager uses for the same outcomes; same values as above.
    InvalidResponse = RefreshTokenExpired,
    ErrorResponse = EmbeddedServiceError,
}
