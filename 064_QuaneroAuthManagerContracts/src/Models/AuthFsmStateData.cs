/*
 * Holds one immutable snapshot of the authentication state machine. The snapshot has the current
 * session, every known session keyed by user id, an optional pending login, in-flight token and
 * user-info refreshes, and the reason for the last transition. Each With method returns a new
 * snapshot copied from this one and never changes it, so callers must keep the returned value.
 * WithSession, WithValidSessions and WithRemovedSession drop the pending login and both refreshes.
 * WithUserData drops only the user-info refresh. The Get methods read the snapshot without
 * changing it.
 */
using System.Collections.ObjectModel;
using Quanero.AuthManager.Contracts.Enums;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.OAuth.Contracts.Models;

namespace Quanero.AuthManager.Contracts.Models;

public sealed class AuthFsmStateData
{
    public LoggedInSession? CurrentSession { get; init; }
    public PendingLoginAttempt? PendingLogin { get; init; }
    public OngoingRefresh? OngoingRefresh { get; init; }
    public OngoingUserInfoRefresh? OngoingUserInfoRefresh { get; init; }

    /// <summary>
    /// Defaults to an empty read-only map, so a fresh snapshot has no sessions.
    /// </summary>
    public IReadOnlyDictionary<string, LoggedInSession> ActiveSessions { get; init; } = new ReadOnlyDictionary<string, LoggedInSession>(new Dictionary<string, LoggedInSession>());

    /// <summary>
    /// A new snapshot starts with the reason None.
    /// </summary>
    public AuthTransitionContext TransitionContext { get; init; } = AuthTransitionContext.Create(AuthTransitionReason.None);
    /// <summary>
    /// Builds a new instance on every read.
    /// </summary>
    public static AuthFsmStateData Empty => new();

    /// <summary>
    /// Throws InvalidOperationException naming the context when there is no current session, e.g.
    /// "Session required for WithUserData".
    /// </summary>
    public LoggedInSession RequireSession(string context = "operation")
    {
        return CurrentSession ?? throw new InvalidOperationException($"Session required for {context}");
    }

    /// <summary>
    /// A null or whitespace userId falls back to the current session. Otherwise it scans every
    /// session for a UserId equal ignoring case and returns null when none matches. The dictionary
    /// keys themselves keep exact case.
    /// </summary>
    public LoggedInSession? GetSession(string? userId)
    {
        if (string.IsNullOrWhiteSpace(userId))
        {
            return CurrentSession;
        }

        return ActiveSessions.Values.FirstOrDefault(s => string.Equals(s.UserId, userId, StringComparison.OrdinalIgnoreCase));
    }

    public AuthFsmStateData WithPendingLogin(
        PkceChallengeWithData<AuthorizationClientInfo> challenge,
        string authorizationUrl)
    {
        // Only PendingLogin changes, replacing any earlier one. Sessions, refreshes and the
        // transition context carry over.
        return new AuthFsmStateData
        {
            ActiveSessions = ActiveSessions,
            CurrentSession = CurrentSession,
            PendingLogin = new PendingLoginAttempt
            {
                Challenge = challenge,
                AuthorizationUrl = authorizationUrl,
            },
            OngoingRefresh = OngoingRefresh,
            OngoingUserInfoRefresh = OngoingUserInfoRefresh,
            TransitionContext = TransitionContext,
        };
    }

    public AuthFsmStateData WithOngoingRefresh(OngoingRefresh ongoing)
    {
        // Replaces any earlier token refresh and leaves everything else as it was.
        return new AuthFsmStateData
        {
            ActiveSessions = ActiveSessions,
            CurrentSession = CurrentSession,
            PendingLogin = PendingLogin,
            OngoingRefresh = ongoing,
            OngoingUserInfoRefresh = OngoingUserInfoRefresh,
            TransitionContext = TransitionContext
        };
    }

    public AuthFsmStateData WithOngoingUserInfoRefresh(OngoingUserInfoRefresh ongoing)
    {
        // Replaces any earlier user-info refresh and leaves everything else as it was.
        return new AuthFsmStateData
        {
            ActiveSessions = ActiveSessions,
            CurrentSession = CurrentSession,
            PendingLogin = PendingLogin,
            OngoingRefresh = OngoingRefresh,
            OngoingUserInfoRefresh = ongoing,
            TransitionContext = TransitionContext
        };
    }

    public OngoingUserInfoRefresh? GetOngoingRefreshForUser(string? userId = null)
    {
        // A null userId means the current session's user. Matching ignores case, so a current user
        // "U1" finds a refresh started for "u1", and a refresh for any other user gives null. With
        // no user and no refresh, both sides are null and the result is null.
        var resolvedUserId = userId ?? CurrentSession?.UserId;
        return string.Equals(resolvedUserId, OngoingUserInfoRefresh?.UserId, StringComparison.OrdinalIgnoreCase)
            ? OngoingUserInfoRefresh
            : null;
    }

    public AuthFsmStateData WithTransitionContext(AuthTransitionContext context)
    {
        return new AuthFsmStateData
        {
            ActiveSessions = ActiveSessions,
            CurrentSession = CurrentSession,
            PendingLogin = PendingLogin,
            OngoingRefresh = OngoingRefresh,
            OngoingUserInfoRefresh = OngoingUserInfoRefresh,
            TransitionContext = context
        };
    }

    public AuthFsmStateData WithSession(LoggedInSession session, AuthTransitionReason? reason = null)
    {
        // Without a reason, a new context is built from the current context's reason.
        return WithSession(session, AuthTransitionContext.Create(reason ?? TransitionContext.Reason));
    }

    public AuthFsmStateData WithSession(LoggedInSession session, AuthTransitionContext transitionContext)
    {
        // Copies the sessions and adds or replaces the entry under session.UserId, leaving this
        // snapshot's map untouched.
        var updatedSessions = new Dictionary<string, LoggedInSession>(ActiveSessions)
        {
            [session.UserId] = session
        };

        // The given session becomes current, and the pending login and both refreshes are dropped.
        return new AuthFsmStateData
        {
            ActiveSessions = updatedSessions,
            CurrentSession = session,
            PendingLogin = null,
            OngoingRefresh = null,
            OngoingUserInfoRefresh = null,
            TransitionContext = transitionContext
        };
    }

    public AuthFsmStateData WithUserData(UserInfo userInfo)
    {
        // Throws when there is no current session.
        var currentSession = RequireSession(nameof(WithUserData));

        // Copies the current session with the new user info and writes it back under its UserId,
        // so the map and CurrentSession hold the same value.
        var updatedSession = currentSession with { UserInfo = userInfo };
        var updatedSessions = new Dictionary<string, LoggedInSession>(ActiveSessions)
        {
            [updatedSession.UserId] = updatedSession
        };

        // Only the user-info refresh is cleared. The pending login, the token refresh and the
        // transition context stay.
        return new AuthFsmStateData
        {
            ActiveSessions = updatedSessions,
            CurrentSession = updatedSession,
            PendingLogin = PendingLogin,
            OngoingRefresh = OngoingRefresh,
            OngoingUserInfoRefresh = null,
            TransitionContext = TransitionContext
        };
    }

    public AuthFsmStateData WithValidSessions()
    {
        // Keeps only sessions whose IsActive is true, in a new map with ordinal keys.
        var validSessions = ActiveSessions
            .Where(kvp => kvp.Value.IsActive)
            .ToDictionary(kvp => kvp.Key, kvp => kvp.Value, StringComparer.Ordinal);

        // An inactive current session leaves the snapshot with no current session, even if other
        // active sessions remain.
        var currentSession = (CurrentSession?.IsActive ?? false) ? CurrentSession : null;

        return new AuthFsmStateData
        {
            ActiveSessions = new ReadOnlyDictionary<string, LoggedInSession>(validSessions),
            CurrentSession = currentSession,
            PendingLogin = null,
            OngoingRefresh = null,
            OngoingUserInfoRefresh = null,
            TransitionContext = TransitionContext
        };
    }

    public AuthFsmStateData WithRemovedSession(string userId, AuthTransitionReason? reason = null)
    {
        // A null reason keeps the existing context unchanged, and a given reason builds a new one.
        var transitionContext = reason is null ? TransitionContext : AuthTransitionContext.Create(reason.Value);
        var updatedSessions = new Dictionary<string, LoggedInSession>(ActiveSessions);
        // Removing an unknown userId does nothing to the map, but the returned snapshot still
        // drops the pending login and both refreshes.
        updatedSessions.Remove(userId);

        // The current session is cleared only when its UserId equals userId exactly, case
        // included.
        return new AuthFsmStateData
        {
            ActiveSessions = new ReadOnlyDictionary<string, LoggedInSession>(updatedSessions),
            CurrentSession = CurrentSession?.UserId == userId ? null : CurrentSession,
            PendingLogin = null,
            OngoingRefresh = null,
            OngoingUserInfoRefresh = null,
            TransitionContext = transitionContext
        };
    }

    public LoggedInSession? GetNextSessionByLastAccessed()
    {
        // Picks the active session with the latest LastAccessedAt, which may be the current one,
        // and returns null if none is active. Ties keep the map's enumeration order.
        return ActiveSessions.Values
            .Where(x => x.IsActive)
            .OrderByDescending(s => s.LastAccessedAt)
            .FirstOrDefault();
    }
}
