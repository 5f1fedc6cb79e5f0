using Quanero.Audit.Contracts.Enums;
using Quanero.Audit.Contracts.Interfaces;
using Quanero.Audit.Contracts.Models;

namespace Quanero.Audit.Services;

/// <summary>
/// Holds the signed-in user's ids. A snapshot is authenticated while a user context is set and
/// anonymous otherwise; every snapshot carries the id of this service run.
/// </summary>
public sealed class AuditContextService : IAuditContextService
{
	private static readonly string _serviceId = Guid.NewGuid().ToString();

	private UserContext? _userContext;

	public AuditContextSnapshot CreateSnapshot()
	{
		var userContext = _userContext;
		return new AuditContextSnapshot
		{
			AuthenticationState = userContext is null ? AuthenticationState.Unauthenticated : AuthenticationState.Authenticated,
			UserContext = userContext,
			ServiceId = _serviceId
		};
	}

	public AuthenticationState GetCurrentAuthenticationState() =>
		_userContext is null ? AuthenticationState.Unauthenticated : AuthenticationState.Authenticated;

	public void SetUserContext(UserContext userContext) => _userContext = userContext;

	public void ClearUserContext() => _userContext = null;
}
