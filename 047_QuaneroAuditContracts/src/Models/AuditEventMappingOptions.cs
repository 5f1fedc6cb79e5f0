using Quanero.Audit.Contracts.Enums;

namespace Quanero.Audit.Contracts.Models;

/// <summary>
/// A set AuthenticationState overrides the one in the event's context; null keeps the context's.
/// </summary>
public sealed record AuditEventMappingOptions
{
	public AuthenticationState? AuthenticationState { get; init; }
	public string EventVersion { get; init; } = "1.0";

	public static AuditEventMappingOptions Default { get; } = new();
	public static AuditEventMappingOptions Authenticated { get; } = new() { AuthenticationState = Enums.AuthenticationState.Authenticated };
	public static AuditEventMappingOptions Anonymous { get; } = new() { AuthenticationState = Enums.AuthenticationState.Unauthenticated };
}
