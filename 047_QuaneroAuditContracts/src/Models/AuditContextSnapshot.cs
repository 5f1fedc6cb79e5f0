using Quanero.Audit.Contracts.Enums;

namespace Quanero.Audit.Contracts.Models;

/// <summary>
/// The user context and authentication state taken when an event is recorded.
/// </summary>
public sealed class AuditContextSnapshot
{
	public AuthenticationState AuthenticationState { get; init; }
	public UserContext? UserContext { get; init; }
	public string? ServiceId { get; init; }
}
