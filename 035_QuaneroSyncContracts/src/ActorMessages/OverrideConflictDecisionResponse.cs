namespace Quanero.Sync.Contracts.ActorMessages;

/// <summary>
/// Response message for override conflict decision operation
/// </summary>
/// <param name="Success">True if override was successfully processed</param>
public record OverrideConflictDecisionResponse(
    bool Success,
    string Message,
    Exception? Exception = null );
