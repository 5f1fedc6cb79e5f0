using Akka.Actor;
using Quanero.AuthManager.Contracts.ActorMessages;
using Quanero.AuthManager.Contracts.Enums;
using Quanero.AuthManager.Contracts.Models;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.OAuth.Contracts.Models;

namespace Quanero.AuthManager.Contracts.Interfaces;

/// <summary>
/// Defines the contract for managing authentication sessions across multiple user workspaces.
/// </summary>
public interface IAuthSessionManager
{
    /// <summary>
    /// Loads the stored sessions as a dictionary keyed by string. Database work goes through the
    /// given actor.
    /// </summary>
    Task<IReadOnlyDictionary<string, LoggedInSession>> InitializeSessionAsync(IActorRef crudDbActor);

    /// <summary>
    /// Turns a completed login's auth code into a session, using the PKCE challenge issued for that
    /// login.
    /// </summary>
    Task<LoginFlowResult> CreateSessionFromAuthCodeAsync(
        CompleteLogin loginMessage,
        PkceChallengeWithData<AuthorizationClientInfo> challenge,
        IActorRef crudDbActor,
        string loginSessionId);

    /// <summary>
    /// Refreshes the tokens of one user only.
    /// </summary>
    Task<TokenRefreshResult> RefreshTokensAsync(string userId, IActorRef crudDbActor);

    /// <summary>
    /// Unlike RefreshTokensAsync, the actor comes first here. Only this user's session is cleared,
    /// while LogoutAsync covers all sessions.
    /// </summary>
    Task ClearSessionAsync(IActorRef crudDbActor, string userId);

    /// <summary>
    /// Logs out all active sessions.
    /// </summary>
    /// <param name="crudDbActor">The DB actor reference.</param>
    /// <returns>Any error that occurred, or null.</returns>
    Task<Exception?> LogoutAsync(IActorRef crudDbActor);

    /// <summary>
    /// Saves tokens for an existing user session.
    /// </summary>
    /// <param name="userId">The user ID to save tokens for.</param>
    /// <param name="tokens">The tokens to save.</param>
    Task SaveTokensAsync(string userId, TokenSet tokens);

    Task<Exception?> PersistWorkspaceSwitchAsync(IActorRef crudDbActor, LoggedInSession selectedSession);
    /// <summary>
    /// Two overloads, one from raw tokens and one from an existing session. Either may return null.
    /// </summary>
    Task<UserInfo?> GetUserInfo(TokenSet tokens);
    Task<UserInfo?> GetUserInfo(LoggedInSession session);
    Task<Exception?> PersistUserInfoAsync(IActorRef crudDbActor, LoggedInSession session);

    string BuildAuthorizationUrl(PkceChallenge challenge);

    /// <summary>
    /// Merges the current state with the FSM data into the read-only view.
    /// </summary>
    IAuthStateData BuildStateData(AuthState currentState, AuthFsmStateData fsmStateData);

    Task<(TokenRefreshErrorCode ErrorCode, Exception? Exception)> ValidateAccessTokenAsync(string accessToken);
}
