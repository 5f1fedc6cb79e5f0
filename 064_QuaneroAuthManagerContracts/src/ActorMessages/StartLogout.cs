namespace Quanero.AuthManager.Contracts.ActorMessages;

/// <summary>
/// Initiates logout for the current user session.
/// </summary>
public sealed record StartLogout();
