namespace Quanero.Audit.Contracts.Models;

/// <summary>
/// Ids of the signed-in user, set on sign-in and cleared on sign-out.
/// </summary>
public sealed class UserContext
{
	public string? GlobalUserId { get; init; }
	public string? GlobalCustomerId { get; init; }
	public string? Auth0UserId { get; init; }
	public string? LoginSessionId { get; init; }
	public string? WorkspaceVisitId { get; init; }
}
