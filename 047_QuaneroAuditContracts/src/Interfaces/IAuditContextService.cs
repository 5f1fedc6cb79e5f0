/*
 * Holds a user context that callers set and clear, reports authentication state, and produces
 * point-in-time context snapshots.
 */
using Quanero.Audit.Contracts.Enums;
using Quanero.Audit.Contracts.Models;

namespace Quanero.Audit.Contracts.Interfaces;

public interface IAuditContextService
{
    AuditContextSnapshot CreateSnapshot();
    AuthenticationState GetCurrentAuthenticationState();
    void SetUserContext(UserContext userContext);
    void ClearUserContext();
}
