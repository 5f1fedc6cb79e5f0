namespace Quanero.AuthManager.Contracts.ActorMessages;

/// <summary>
/// Response from switching workspace.
/// </summary>
/// <param name="Success">Indicates whether the switch operation succeeded.</param>
/// <param name="CurrentUserId">The user ID of the current active session after the switch.</param>
/// <param name="ErrorMessage">An error message describing why the switch failed, if unsuccessful.</param>
public sealed record SwitchWorkspaceResponse(bool Success, string? CurrentUserId, string? ErrorMessage = null);
