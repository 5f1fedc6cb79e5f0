/*
 * Processing status of one item within a conflict resolution request.
 */
namespace Quanero.Database.Contracts.Enums;

public enum ConflictResolutionItemRequestStatus
{
    Pending,
    Processing,
    Completed,
    MarkedUnknown,
    NotTriggered,
    RequestFinished,
    Terminal,
}
