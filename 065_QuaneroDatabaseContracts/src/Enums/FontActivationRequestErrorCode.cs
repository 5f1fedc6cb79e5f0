namespace Quanero.Database.Contracts.Enums;

/// <summary>
/// None is 0. Append new codes at the end to keep existing values.
/// </summary>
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
}
