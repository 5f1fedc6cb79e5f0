namespace Quanero.AuthManager.Contracts.Enums;

/// <summary>
/// Error codes for login failures.
/// </summary>
public enum LoginErrorCode
{
    /// <summary>
    /// Zero, so an unset error code reads as Unknown.
    /// </summary>
    Unknown,
    MissingAuthCode,
    InvalidState,
    TokenExchangeFailure,
    InvalidChallenge,
    IdpError,
    InternalError,
    CancelledByUser,
    UserInfoRetrievalFailure,
    EmailMismatch,
    OrgMismatch,

    // Codes the auth manager reports.
    AuthorizationCodeExchangeFailed,
    GetUserInfoFailed,
    InvalidAuthorizationCode,
    OAuthError,
    OrganizationMismatch,
    PkceChallengeExpired,
    UserCancelled,
    UserWorkspaceFetchFailure
}
