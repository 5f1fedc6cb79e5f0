namespace Quanero.AuthManager.Contracts.ActorMessages;

/// <summary>
/// Response from initiating logout.
/// </summary>
/// <param name="Success">Indicates whether the logout initiation succeeded.</param>
/// <param name="ErrorMessage">An error message describing why logout initiation failed, if unsuccessful.</param>
public sealed record StartLogoutResponse(bool Success, string? ErrorMessage = null);
