using Quanero.AuthManager.Contracts.Enums;
using Quanero.Database.Contracts.Models.Unified;
using System.Collections.Generic;
using System.Collections.Immutable;

namespace Quanero.AuthManager.Contracts.Models;

/// <summary>
/// Represents the default state of the authentication process, where no Authentication Code request 
/// is performed or initiated, typically indicating application initialization and the state where 
/// user is not authenticated yet.
/// 
/// <para>This is the default state that cannot be mapped by either initiating login or logging in via
/// specific OAuth 2.1 flow should result in this state.</para>
/// 
/// <para>See <see cref="AuthStates"/> for more information.</para>
/// </summary>
/// <param name="TransitionContext">Transition context of the last/current state transition.</param>
/// <param name="ActiveSessions">All logged-in sessions (max 5).
/// This enables multi-user management, allowing users to switch between sessions
/// without requiring re-authentication. Each session caches user data to
/// avoid unnecessary database fetches.</param>
/// <param name="CurrentSession">Reference to the currently active authenticated user session.
/// This may be null when transitioning from LoggedInUserSelectionStateData.</param>
public sealed record DefaultStateData(
    AuthTransitionContext TransitionContext
  , IReadOnlyDictionary<string, LoggedInSession> ActiveSessions
  , LoggedInSession? CurrentSession) : IAuthStateData
{
    /// <summary>
    /// Singleton instance for default state without sessions.
    /// </summary>
    public static DefaultStateData Instance { get; } = new DefaultStateData(
        AuthTransitionContext.None
      , new Dictionary<string, LoggedInSession>()
      , null);
}
