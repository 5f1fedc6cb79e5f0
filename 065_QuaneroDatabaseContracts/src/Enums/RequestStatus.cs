/*
 * Lifecycle status of a request; Pending is zero and so the default value.
 */
namespace Quanero.Database.Contracts.Enums;

public enum RequestStatus
{
    Pending,
    Processing,
    Completed,
    Cancelled,
    CompletedSuccessful,
    Done,
    Failed,
    InProgress,
    NotProcessed,
    Queued,
    Succeed,
    Unknown,
    Waiting,
}
