namespace Quanero.Shareable.Contracts.Enums;

public enum ZeroMqResponseErrorCode
{
    /// <summary>
    /// None is 0 and UnknownError is 1 implicitly, so reordering them changes their numbers.
    /// </summary>
    None,
    UnknownError,

    /// <summary>
    /// This indicates that the request requires authentication via a Consent frame.
    /// </summary>
    AuthenticationRequired = 2,

    // Other spellings used by callers; same value as AuthenticationRequired.
    NotAuthenticated = AuthenticationRequired,
    Unauthorized = AuthenticationRequired,
}
