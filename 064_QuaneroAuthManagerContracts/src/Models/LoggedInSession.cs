using Quanero.Database.Contracts.Models.Unified;
using Quanero.OAuth.Contracts.Models;
using System;

namespace Quanero.AuthManager.Contracts.Models;

/// <summary>
/// Represents a single authenticated user session with cached user data.
/// This session cache is to allow quick access to user data without 
/// needing to fetch from database every time.
/// This eliminates the need for database queries when switching between logged-in users.
/// </summary>
public sealed record LoggedInSession
{
    /// <summary>
    /// Unique identifier for this user session (ROO User Id).
    /// </summary>
    public required string UserId { get; init; }

    /// <summary>
    /// Cached complete user information.
    /// This is cached when the user logs in to avoid future database fetches.
    /// </summary>
    public required UserInfo UserInfo { get; init; }

    /// <summary>
    /// Timestamp when this session was last accessed.
    /// Used to determine which session to show on re-login.
    /// </summary>
    public required DateTimeOffset LastAccessedAt { get; init; }

    /// <summary>
    /// Timestamp when this session was originally logged in.
    /// </summary>
    public required DateTimeOffset LastLoginAt { get; init; }

    /// <summary>
    /// Indicates if this session is currently active.
    /// </summary>
    public required bool IsActive { get; init; }

    /// <summary>
    /// The unique session identifier that was used to upload user login request log to server.
    /// </summary>
    public required string LoginSessionId { get; init; }

    /// <summary>
    /// The unique workspace visit identifier that was used to upload workspace visit log to server.
    /// The visit identifier exists as long as user keep navigating the website without closing it.
    /// A tab, or a window, will get its new visit identifier once they re-opened and re-focused.
    /// </summary>
    public required string WorkspaceVisitId { get; init; }

    /// <summary>
    /// Access token for this user session.
    /// </summary>
    public string? AccessToken { get; init; }

    /// <summary>
    /// ID token for this user session if applicable.
    /// </summary>
    public string? IdToken { get; init; }

    /// <summary>
    /// Expiration time for the access token of this session.
    /// </summary>
    public DateTimeOffset? AccessTokenExpiresAt { get; init; }

    /// <summary>
    /// Updates tokens for this session.
    /// </summary>
    public LoggedInSession WithToken(TokenSet tokenSet) => this with
    {
        AccessToken = tokenSet.AccessToken,
        IdToken = tokenSet.IdToken,
        AccessTokenExpiresAt = tokenSet.AccessTokenExpiresAt
    };

    /// <summary>
    /// Mark this session as inactive (but may keep cached data).
    /// </summary>
    public LoggedInSession InactiveSession() => this with { IsActive = false };
}
