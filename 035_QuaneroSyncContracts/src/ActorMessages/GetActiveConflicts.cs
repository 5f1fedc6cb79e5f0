using Quanero.Database.Contracts.Models.Unified;

namespace Quanero.Sync.Contracts.ActorMessages;

/// <summary>
/// Message to retrieve active font conflicts with pagination
/// </summary>
/// <param name="Page">Page number (default: 1)</param>
/// <param name="PageSize">Number of items per page (default: 100)</param>
public record GetActiveConflicts(
    int Page = 1,
    int PageSize = 100);

/// <summary>
/// Response message containing active font conflicts
/// </summary>
public class GetActiveConflictsResponse
{
    public bool Success { get; init; }
    /// <summary>
    /// Defaults to an empty list, so a response built without setting Conflicts, such as a failure,
    /// never hands receivers a null list.
    /// </summary>
    public IReadOnlyList<ActiveFontConflicts> Conflicts { get; init; } = [];
    public int TotalCount { get; init; }
    public Exception? Exception { get; init; }
}

/// <summary>
/// Message to retrieve font conflict resolution attempt history with pagination
/// </summary>
/// <param name="Page">Page number (default: 1)</param>
/// <param name="PageSize">Number of items per page (default: 50)</param>
public record GetConflictResolutionAttemptHistory(
    int Page = 1,
    int PageSize = 50);

/// <summary>
/// Response message containing font conflict resolution attempt history
/// </summary>
public class GetConflictResolutionAttemptHistoryResponse
{
    public bool Success { get; init; }
    /// <summary>
    /// Same empty-list default as Conflicts, so Attempts is non-null even when only Success or
    /// Exception is set.
    /// </summary>
    public IReadOnlyList<FontConflictResolutionAttempt> Attempts { get; init; } = [];
    public int TotalCount { get; init; }
    public Exception? Exception { get; init; }
}
