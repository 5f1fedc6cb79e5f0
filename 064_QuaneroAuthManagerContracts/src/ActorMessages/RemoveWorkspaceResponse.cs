namespace Quanero.AuthManager.Contracts.ActorMessages;

/// <summary>
/// Response from removing a workspace.
/// </summary>
/// <param name="Success">Indicates whether the removal operation succeeded.</param>
/// <param name="Exception">The exception that occurred during the removal operation, or null if successful.</param>
public sealed record RemoveWorkspaceResponse(bool Success, Exception? Exception);
