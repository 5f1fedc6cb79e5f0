using Quanero.AuthManager.Contracts.Enums;
using Quanero.OAuth.Contracts.Enums;

namespace Quanero.AuthManager.Helpers
{
    /// <summary>
    /// IsSessionExpired tells a terminal refresh error (log the user out) from one where a later
    /// retry may succeed.
    /// </summary>
    public static class TokenRefreshErrorCodeHelper
    {
        /// <summary>
        /// Returns true when the error code means the session is expired and the user should be logged out.
        /// These are terminal errors where automatic token refresh will not help.
        /// </summary>
        public static bool IsSessionExpired(this TokenRefreshErrorCode errorCode)
        {
            return errorCode switch
            {
                TokenRefreshErrorCode.SessionExpired => true,
                TokenRefreshErrorCode.MissingRefreshToken => true,
                TokenRefreshErrorCode.InvalidRefreshToken => true,
                _ => false
            };
        }

        /// <summary>
        /// InvalidResponse maps to InvalidRefreshToken, which IsSessionExpired treats as terminal.
        /// ErrorResponse and any unlisted code map to ValidationFailed, which is not terminal.
        /// </summary>
        public static TokenRefreshErrorCode Create(RefreshTokenErrorCode errorCode)
        {
            switch (errorCode)
            {
                case OAuth.Contracts.Enums.RefreshTokenErrorCode.None: return TokenRefreshErrorCode.Success;
                case OAuth.Contracts.Enums.RefreshTokenErrorCode.InvalidResponse: return TokenRefreshErrorCode.InvalidRefreshToken;
                case OAuth.Contracts.Enums.RefreshTokenErrorCode.ErrorResponse: return TokenRefreshErrorCode.ValidationFailed;
                default: return TokenRefreshErrorCode.ValidationFailed;
            }
        }
    }
}
