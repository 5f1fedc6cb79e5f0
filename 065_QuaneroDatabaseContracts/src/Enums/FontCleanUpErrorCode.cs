/*
 * Outcome codes for a font cleanup. ErrorOccurred is zero, so default(FontCleanUpErrorCode) is
 * ErrorOccurred, not None.
 */
namespace Quanero.Database.Contracts.Enums;

public enum FontCleanUpErrorCode
{
    ErrorOccurred,
    NothingModified,
    AlreadyInProgress,
    Cancelled,
    Default,
    None,
    Stopped,
    Unknown,
    UnknownError,
}
