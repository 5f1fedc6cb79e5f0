/*
 * Two-value sign-in state reported by the audit context service.
 */
namespace Quanero.Audit.Contracts.Enums;

public enum AuthenticationState
{
	Authenticated,
	Unauthenticated
}
