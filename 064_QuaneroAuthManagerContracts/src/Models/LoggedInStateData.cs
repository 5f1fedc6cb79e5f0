using Quanero.AuthManager.Contracts.Enums;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.OAuth.Contracts.Models;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;

namespace Quanero.AuthManager.Contracts.Models;

/// <summary>
/// Represents an authenticated session after a user has logged in.
///
/// <para><b>Note:</b> Starting from this state, an <see cref="AccessToken"/> should always exist.
/// Session expiration cannot be determined here; 
/// we only know that the current datetime is before <see cref="AccessTokenExpiresAt"/>.
/// If current time is after <see cref="AccessTokenExpiresAt"/>, we can no longer determine
/// whether the session is still valid or expired.
/// 
/// <para>In that case, <see cref="AuthManagerActor"/> detects the expired state and 
/// attempts to refresh the session by obtaining a new access token.
/// If successful, <see cref="LoggedInStateData"/> is transitioned to 
/// <see cref="LoggedInStateData"/> with an updated <see cref="AccessToken"/> and 
/// <see cref="AccessTokenExpiresAt"/>; otherwise, the transition goes to 
/// <see cref="DefaultStateData"/>.</para>
/// 
/// <para><b>NEW:</b> Multi-user support - this state maintains sessions for multiple logged-in users (max 5).
/// Users can switch between sessions without re-authenticating.</para>
/// 
/// <para>See <see cref="AuthStates"/> for more information.</para>
/// </summary>
/// <param name="User">ROO user info of the user.</param>
/// <param name="AccessToken">Access token of the authorized user.</param>
/// <param name="AccessTokenExpiresAt">Expiration time of the access token 
/// (<see cref="DateTimeOffset"/> object).
/// Expiration time is calculated by: current datetime at authorization completion time + 
/// lifetime (used to detect whether token has expired or expire soon (within the next 5 minutes)).</param>
/// <param name="TransitionContext">Transition context of the last/current state transition.</param>
/// <param name="ActiveSessions">All logged-in sessions (max 5).
/// This enables multi-user management, allowing users to switch between sessions
/// without requiring re-authentication. Each session caches user data to
/// avoid unnecessary database fetches.</param>
/// <param name="CurrentSession">Reference to the currently active authenticated user session.
/// This may be null when transitioning from LoggedInUserSelectionStateData.</param>
public sealed record LoggedInStateData(
    UserInfo? User
  , string AccessToken
  , DateTimeOffset? AccessTokenExpiresAt
  , AuthTransitionContext TransitionContext
  , IReadOnlyDictionary<string, LoggedInSession> ActiveSessions
  , LoggedInSession? CurrentSession) : IAuthStateData;
