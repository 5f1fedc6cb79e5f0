namespace Quanero.AuthManager.Contracts.ActorMessages;

/// <summary>
/// Request to remove a workspace (user session) from the active sessions.
/// </summary>
/// <param name="UserId">The user ID of the workspace to remove.</param>
public sealed record RemoveWorkspace(string? UserId = null);
