namespace Quanero.Sync.Contracts.ActorMessages;

/// <summary>
/// Message to deactivate the cleanup actor and its periodic scheduling
/// </summary>
public sealed record DeactivateCleanup();

/// <summary>
/// Response for cleanup deactivation request
/// </summary>
public sealed record DeactivateCleanupResponse(bool Success);
