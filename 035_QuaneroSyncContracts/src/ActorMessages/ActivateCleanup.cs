namespace Quanero.Sync.Contracts.ActorMessages;

/// <summary>
/// Message to activate the cleanup actor with periodic scheduling
/// </summary>
/// <param name="StartDelaySeconds">Delay before starting cleanup jobs (default: 5 seconds)</param>
public sealed record ActivateCleanup(
    int StartDelaySeconds = 5);

/// <summary>
/// Response for cleanup activation request
/// </summary>
/// <param name="Success">True if cleanup actor was successfully activated</param>
public sealed record ActivateCleanupResponse(
    bool Success);
