/*
 * Read-only auth state view: optional transition context, string-keyed active sessions, optional
 * current session.
 */
using Quanero.AuthManager.Contracts.Enums;

namespace Quanero.AuthManager.Contracts.Models;

public interface IAuthStateData
{
    AuthTransitionContext? TransitionContext { get; }
    IReadOnlyDictionary<string, LoggedInSession> ActiveSessions { get; }
    LoggedInSession? CurrentSession { get; }
}
