/*
 * Error codes for font download requests. None is zero, while NoError is a separate member with
 * value ten, so the two do not compare equal.
 */
namespace Quanero.Database.Contracts.Enums;

public enum FontDownloadRequestErrorCode
{
    None,
    SignedUrlNetworkError,
    SignedUrlMd5NotFoundError,
    MissingFileNameError,
    DownloadError,
    DuplicateRequestError,
    StuckProcessingCorrectedError,
    DownloadFailed,
    Duplicate,
    InvalidFileName,
    NoError,
    SignedUrlFetchFailed,
    SignedUrlNotFound,
    StuckInProcessing,
}
