/*
 * Error codes for font sync and unsync requests. None is the zero default, and near-synonyms are
 * kept as distinct values.
 */
namespace Quanero.Database.Contracts.Enums;

public enum FontSyncUnsyncErrorCode
{
    None,
    DuplicateRequest,
    ApiFailed,
    ServerRejected,
    MaxRetriesExceeded,
    RequestSuppressedByReconciliation,
    ApiError,
    ExceededMaxRetryCount,
    ProcessingFailed,
    RetryPending,
    Superseded,
}
