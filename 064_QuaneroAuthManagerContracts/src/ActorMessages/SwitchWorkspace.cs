namespace Quanero.AuthManager.Contracts.ActorMessages;

/// <summary>
/// Request to switch to a different active workspace (user session).
/// </summary>
/// <param name="UserId">The user ID of the workspace to switch to.</param>
public sealed record SwitchWorkspace(string UserId);
