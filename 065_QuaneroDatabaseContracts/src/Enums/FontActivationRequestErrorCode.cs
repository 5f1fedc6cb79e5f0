/*
 * Error codes for font activation requests. The members are numbered implicitly from None at zero,
 * so inserting a member anywhere but at the end shifts the numeric value of every member after it.
 */
namespace Quanero.Database.Contracts.Enums;

public enum FontActivationRequestErrorCode
{
    None,
    FontDownloadError,
    FontDeactivationError,
    FontActivationError,
    FontConflictingError,
    FontActivationBlockedByConflictError,
    FontDuplicateRequestError,
    InvalidRequestError,
    NoActivationRecordFound,
    FontActivatedByDifferentUserError,
    ActivationTypeConflictExists,
    DeactivationFailed,
    DownloadFailed,
    FontActivationFailed,
    FontDeactivationFailed,
    FontDownloadFailed,
    FontIsConflicting,
    ForbiddenAccess,
    InternalErrors,
    InvalidRequest,
    RegistrationFailed,
    ResourceNotFound,
    SetStateFunctionMissing,
    Unknown,

    // Another spelling of None (same value).
    NoError = None,
}
