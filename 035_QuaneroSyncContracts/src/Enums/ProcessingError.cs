/*
 * Error codes numbered explicitly from 0 to 7; because None is 0, an unset value means no error.
 */
namespace Quanero.Sync.Contracts.Enums
{
    public enum ProcessingError
    {
        None = 0,
        FontConversionError = 1,
        FontDownloadError = 2,
        FontDeactivationError = 3,
        FontActivationError = 4,
        FontConflictingError = 5,
        FontActivationBlockedByConflictError = 6,
        FontDuplicateRequestError = 7,
    }
}
