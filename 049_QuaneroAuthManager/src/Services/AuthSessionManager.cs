/*
 * Manages user login sessions: it turns an OAuth authorization code into tokens and a user
 * profile, checks them against the pending login's email and organization, and stores one session
 * record per user through a database actor. Refresh tokens go to a secure token store keyed by
 * user id under the name "RefreshToken". Refresh gets new tokens from that stored token, saves the
 * rotated one and, if configured, checks the access token against an HTTP endpoint. Database work
 * is done by asking the actor passed into each call, and several methods return failures as result
 * objects or exceptions rather than throwing.
 */
using System.Globalization;
using System.Net;
using Akka.Actor;
using Microsoft.Extensions.Options;
using Quanero.AuthManager.Contracts;
using Quanero.AuthManager.Contracts.ActorMessages;
using Quanero.AuthManager.Contracts.Config;
using Quanero.AuthManager.Contracts.Enums;
using Quanero.AuthManager.Contracts.Interfaces;
using Quanero.AuthManager.Contracts.Models;
using Quanero.Database.Contracts.ActorMessages;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.GraphQlClient.Interfaces;
using Quanero.OAuth.Contracts.Interfaces;
using Quanero.OAuth.Contracts.Models;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Contracts.Models;

namespace Quanero.AuthManager.Services
{
    /// <summary>
    /// All fields are set once in the constructor; session data itself lives in the database actor
    /// and the token store, not in this object.
    /// </summary>
    public class AuthSessionManager : IAuthSessionManager
    {
        #region Private Fields

        private readonly ISecureTokenStore _tokenStore;
        private readonly AuthManagerConfig _config;
        private readonly IAuthApiClient _oAuthClient;
        private readonly IJwtTokenParser _jwtTokenParser;
        private readonly IActionActorWrapper _actionActorWrapper;
        private readonly IGqlClient _gqlClient;
        private readonly IHttpClientFactory _httpClientFactory;

        private const string OrgIdClaimKeyInIdToken = "org_id";
        private const string SubjectClaimKey = "sub";

        #endregion



        #region Constructor / Initialization

        public AuthSessionManager(ISecureTokenStore tokenStore,
                                  IAuthApiClientFactory oAuthClientFactory,
                                  IJwtTokenParser jwtTokenParser,
                                  IActionActorWrapper actionActorWrapper,
                                  IOptions<AuthManagerConfig> options,
                                  IGqlClient gqlClient,
                                  IHttpClientFactory httpClientFactory)
        {
            _tokenStore      = tokenStore;
            _jwtTokenParser  = jwtTokenParser;
            _actionActorWrapper = actionActorWrapper;
            _gqlClient = gqlClient;
            _httpClientFactory = httpClientFactory;

            _config   = options.Value;
            // The OAuth client is built once here from the same config snapshot that is kept in
            // _config.
            _oAuthClient = oAuthClientFactory.CreateAuth0IdPClient(options.Value);
        }

        /// <summary>
        /// Initializes the session manager by loading the active sessions from persistent storage.
        /// Call this once when the application starts.
        /// </summary>
        public async Task<IReadOnlyDictionary<string, LoggedInSession>> InitializeSessionAsync(IActorRef crudDbActor)
        {
            GetAllActiveSessionsResponse getAllActiveSessionsResponse = await _actionActorWrapper.AskActor<GetAllActiveSessionsResponse>(crudDbActor, new GetAllActiveSessionsMessage());
            // An exception reported by the actor is dropped and treated like having no sessions,
            // so startup gets an empty dictionary; an exception thrown by AskActor itself still
            // reaches the caller.
            if(getAllActiveSessionsResponse.Exception != null || getAllActiveSessionsResponse.Sessions.Count == 0)
            {
                return new Dictionary<string, LoggedInSession>();
            }

            // Keyed by UserId; ToDictionary throws ArgumentException if two records share a user
            // id.
            return ToLoggedInSessionsFromSessions(getAllActiveSessionsResponse.Sessions).ToDictionary(s => s.UserId, s => s);
        }

        #endregion



        #region Authentication and Login Completion

        /// <summary>
        /// Completes a login: it checks the callback against the PKCE challenge, exchanges the code
        /// for tokens, fetches the user profile, enforces the email and organization checks, then
        /// saves the session record and refresh token in that order. Every failure, including
        /// thrown exceptions, comes back as a LoginFlowResult error; anything caught by the outer
        /// handler is reported as LoginErrorCode.Unknown.
        /// </summary>
        public async Task<LoginFlowResult> CreateSessionFromAuthCodeAsync(CompleteLogin loginMessage, PkceChallengeWithData<AuthorizationClientInfo> challenge, IActorRef crudDbActor, string loginSessionId)
        {
            try
            {
                if(loginMessage.IsError)
                {
                    // Errors reported by the provider are checked first; the description is used
                    // when present, otherwise the raw error code goes into the message.
                    return LoginFlowResult.Error(LoginErrorCode.OAuthError, loginMessage.ErrorDescription ?? $"OAuth error: {loginMessage.ErrorCode}");
                }
                if(string.IsNullOrEmpty(loginMessage.AuthorizationCode))
                {
                    return LoginFlowResult.Error(LoginErrorCode.InvalidAuthorizationCode, $"Authorization code is required");
                }
                // State must equal the challenge state exactly (ordinal, case-sensitive), so a
                // callback for a different challenge is rejected before any token exchange.
                if(!string.Equals(loginMessage.State, challenge.State, StringComparison.Ordinal))
                {
                    return LoginFlowResult.Error(LoginErrorCode.InvalidState, $"State parameter mismatch");
                }

                // Exchange authorization code for tokens
                TokenSet? tokens = await _oAuthClient.ExchangeCodeForTokensAsync(loginMessage.AuthorizationCode!, challenge, CancellationToken.None);
                // A null token set counts as a failed exchange; exceptions thrown by the client
                // instead reach the outer catch and become Unknown.
                if(tokens is null)
                {
                    return LoginFlowResult.Error(LoginErrorCode.AuthorizationCodeExchangeFailed, "Failed to exchange authorization code for tokens");
                }

                (UserInfo? userInfo, Exception? getUserInfoEx) = await TryGetUserInfo(tokens);
                string? pendingEmail = challenge.StateData.Email;
                // TryGetUserInfo never throws, so profile failures are reported as
                // GetUserInfoFailed with the original exception attached.
                if(getUserInfoEx != null || userInfo == null)
                {
                    return LoginFlowResult.Error(LoginErrorCode.GetUserInfoFailed, $"Failed to retrieve user info using token from graphql", getUserInfoEx);
                }

                // Perform login-time validations (email and organization guardrails)
                if(!_config.AllowMultiEmailLogin && !string.IsNullOrWhiteSpace(pendingEmail) && !string.Equals(userInfo.Email, pendingEmail, StringComparison.OrdinalIgnoreCase))
                {
                    InvalidOperationException ex = new InvalidOperationException("User tried to login with a different email");
                    return LoginFlowResult.Error(LoginErrorCode.EmailMismatch, ex.Message, ex);
                }

                // A blank or whitespace OrgId means no organization was requested and the check is
                // skipped; otherwise the organization id from the ID token must match exactly.
                string? requestedCompanyId = string.IsNullOrWhiteSpace(challenge.StateData.OrgId) ? null : challenge.StateData.OrgId;
                if(requestedCompanyId != null && !string.Equals(userInfo.Auth0OrganizationId, requestedCompanyId, StringComparison.Ordinal))
                {
                    InvalidOperationException ex = new InvalidOperationException("User tried to login with a different organization");
                    return LoginFlowResult.Error(LoginErrorCode.OrganizationMismatch, ex.Message, ex);
                }

                // One timestamp is used for both last-login and last-accessed, so a new session
                // starts with them equal.
                DateTime now = DateTime.UtcNow;

                // Save/update session in persistent storage (one record per user)
                string workspaceVisitId = Guid.NewGuid().ToString();
                // Each login gets a fresh workspace visit id; PersistWorkspaceSwitchAsync later
                // carries it over unchanged.
                SessionRecord sessionRecord = ToSessionRecord(userInfo, isActive: true, lastLoginAt: now, lastAccessedAt: now, loginSessionId: loginSessionId, workspaceVisitId: workspaceVisitId);
                SaveSessionResponse saveSessionResponse = await _actionActorWrapper.AskActor<SaveSessionResponse>(crudDbActor, new SaveSessionMessage(sessionRecord));
                if(saveSessionResponse.Exception != null)
                {
                    // Rethrown so the outer catch turns it into an Unknown error; in that case the
                    // refresh token below is never saved.
                    throw saveSessionResponse.Exception;
                }

                // Persist the refresh token so that the session can be restored
                await SaveTokensAsync(userInfo.UserId, tokens);

                // Reached only after both writes; if SaveTokensAsync throws, the session record is
                // already stored but the caller still gets an Unknown error.
                return LoginFlowResult.Succeeded(tokens, userInfo, loginSessionId, workspaceVisitId);
            }
            catch(Exception ex)
            {
                return LoginFlowResult.Error(LoginErrorCode.Unknown, ex);
            }
        }

        #endregion



        #region Token Management and Refresh

        /// <summary>
        /// Refreshes a user's tokens from the stored refresh token. A missing token returns
        /// MissingRefreshToken; provider errors are translated by
        /// TokenRefreshErrorCodeHelper.Create, for example InvalidResponse becomes
        /// InvalidRefreshToken and ErrorResponse becomes ValidationFailed.
        /// </summary>
        public async Task<TokenRefreshResult> RefreshTokensAsync(string userId, IActorRef crudDbActor)
        {
            string? refreshToken = await _tokenStore.GetTokenAsync(userId, "RefreshToken");
            if(string.IsNullOrEmpty(refreshToken))
            {
                return TokenRefreshResult.Error(TokenRefreshErrorCode.MissingRefreshToken, new InvalidOperationException("Refresh token not found in secure storage"));
            }

            (TokenSet? tokens, OAuth.Contracts.Enums.RefreshTokenErrorCode refreshError) = await _oAuthClient.RefreshTokensAsync(refreshToken, CancellationToken.None);
            // Both a reported error and a null token set fail the refresh before anything is
            // stored.
            if(refreshError != OAuth.Contracts.Enums.RefreshTokenErrorCode.None || tokens == null)
            {
                return TokenRefreshResult.Error(Helpers.TokenRefreshErrorCodeHelper.Create(refreshError), new InvalidOperationException("Failed to refresh tokens"));
            }

            // Persist the refresh token returned by the refresh
            await _tokenStore.SaveTokenAsync(userId, "RefreshToken", tokens.RefreshToken);

            (TokenRefreshErrorCode errorCode, Exception? validationException) = await ValidateAccessTokenAsync(tokens.AccessToken);
            // The new refresh token is already stored at this point, so it is kept even when
            // validation reports SessionExpired. Only SessionExpired fails the refresh;
            // ValidationFailed, from other statuses or exceptions, still returns success with the
            // new tokens.
            if(errorCode == TokenRefreshErrorCode.SessionExpired)
            {
                return TokenRefreshResult.Error(errorCode, validationException);
            }

            return TokenRefreshResult.Succeeded(tokens);
        }

        /// <summary>
        /// Removes one user's refresh token and marks their session record inactive instead of
        /// deleting it; the actor's response is not inspected, and exceptions reach the caller.
        /// </summary>
        public async Task ClearSessionAsync(IActorRef crudDbActor, string userId)
        {
            // Remove the refresh token from secure storage
            await _tokenStore.RemoveTokenAsync(userId, "RefreshToken");

            // Deactivate in unified sessions table (single-user-record approach)
            await _actionActorWrapper.AskActor<DeactivateSessionResponse>(crudDbActor, new DeactivateSessionMessage(userId));
        }

        /// <summary>
        /// Deletes every stored session, then removes the refresh token of each user the actor
        /// reports as deleted. Returns null on success or the exception that stopped it.
        /// </summary>
        public async Task<Exception?> LogoutAsync(IActorRef crudDbActor)
        {
            try
            {
                // Delete from persistent storage and return deleted session details
                DeleteAllSessionsResponse deleteAllSessionsResponse = await _actionActorWrapper.AskActor<DeleteAllSessionsResponse>(crudDbActor, new DeleteAllSessionsMessage());
                if(deleteAllSessionsResponse.Exception != null)
                {
                    throw deleteAllSessionsResponse.Exception;
                }

                // Clear all refresh tokens from secure storage
                foreach(string userId in deleteAllSessionsResponse.DeletedSessions.Select(s => s.UserId).Distinct(StringComparer.Ordinal))
                {
                    // User ids are made distinct with ordinal comparison, so each token is removed
                    // once; a failure partway leaves the remaining users' tokens in place and that
                    // exception is returned.
                    await _tokenStore.RemoveTokenAsync(userId, "RefreshToken");
                }
                return null;
            }
            catch(Exception ex)
            {
                return ex;
            }
        }

        /// <summary>
        /// Only the refresh token is persisted; the access and ID tokens in the set are not stored
        /// here.
        /// </summary>
        public async Task SaveTokensAsync(string userId, TokenSet tokens)
        {
            await _tokenStore.SaveTokenAsync(userId, "RefreshToken", tokens.RefreshToken);
        }

        #endregion



        #region Session Management and Persistence

        /// <summary>
        /// Switches the "current session" to another authenticated org without creating a new login session.
        /// We explicitly carry the existing workspace visit id so redirect checks on the target org remain valid.
        /// </summary>
        public async Task<Exception?> PersistWorkspaceSwitchAsync(IActorRef crudDbActor, LoggedInSession selectedSession)
        {
            try
            {
                // The record is rebuilt from the selected session and forced active, keeping its
                // LoginSessionId and WorkspaceVisitId rather than generating new ones as login
                // does; times are written as UTC DateTime values.
                SessionRecord sessionRecord = new SessionRecord
                (
                    userId           : selectedSession.UserId,
                    isActive         : true,
                    lastLoginAt      : selectedSession.LastLoginAt.UtcDateTime,
                    lastAccessedAt   : selectedSession.LastAccessedAt.UtcDateTime,
                    userInfo         : selectedSession.UserInfo,
                    loginSessionId   : selectedSession.LoginSessionId,
                    workspaceVisitId : selectedSession.WorkspaceVisitId
                );

                SaveSessionResponse response = await _actionActorWrapper.AskActor<SaveSessionResponse>(crudDbActor, new SaveSessionMessage(sessionRecord));
                // A failed save is returned, not thrown; null means the record was written.
                return response.Exception;
            }
            catch(Exception ex)
            {
                return ex;
            }
        }

        /// <summary>
        /// Same write as a workspace switch, except IsActive is copied from the session instead of
        /// forced to true.
        /// </summary>
        public async Task<Exception?> PersistUserInfoAsync(IActorRef crudDbActor, LoggedInSession session)
        {
            try
            {
                SessionRecord sessionRecord = new SessionRecord
                (
                    userId: session.UserId,
                    isActive: session.IsActive,
                    lastLoginAt: session.LastLoginAt.UtcDateTime,
                    lastAccessedAt: session.LastAccessedAt.UtcDateTime,
                    userInfo: session.UserInfo,
                    loginSessionId: session.LoginSessionId,
                    workspaceVisitId: session.WorkspaceVisitId
                );

                SaveSessionResponse response = await _actionActorWrapper.AskActor<SaveSessionResponse>(crudDbActor, new SaveSessionMessage(sessionRecord));
                return response.Exception;
            }
            catch(Exception ex)
            {
                return ex;
            }
        }

        #endregion



        #region Helper Methods

        public async Task<UserInfo> GetUserInfo(TokenSet tokens)
        {
            return await GetUserInfo
            (
                accessToken: tokens.AccessToken,
                idToken: tokens.IdToken
            );
        }

        /// <summary>
        /// A session without tokens passes empty strings, not nulls, to the token parser and
        /// GraphQL call.
        /// </summary>
        public Task<UserInfo> GetUserInfo(LoggedInSession session)
        {
            return GetUserInfo
            (
                accessToken: session.AccessToken ?? string.Empty,
                idToken: session.IdToken ?? string.Empty
            );
        }

        /// <summary>
        /// Organization and user ids come from the validated ID token, while the profile comes from
        /// the GraphQL API called with the access token as a Bearer header; UserInfoFactory
        /// combines all three.
        /// </summary>
        private async Task<UserInfo> GetUserInfo(string accessToken, string idToken)
        {
            JwtClaims idTokenClaims = await _jwtTokenParser.ParseTokenAsync(idToken, CreateIdTokenParseOptions());

            string auth0CompanyId = idTokenClaims.GetRequiredClaim(OrgIdClaimKeyInIdToken);
            string auth0UserId = idTokenClaims.GetRequiredClaim(SubjectClaimKey);

            Dictionary<string, string> headers = new Dictionary<string, string>
            {
                ["Authorization"] = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", accessToken).ToString()
            };

            Quanero.GraphQLClient.Contracts.Models.UserProfile gqlProfile = await _gqlClient.GetUserProfileAsync(headers);
            UserInfo userInfo = UserInfoFactory.FromUserProfile(gqlProfile, auth0UserId, auth0CompanyId);
            return userInfo;
        }

        /// <summary>
        /// The issuer is the configured domain with an https scheme and a trailing slash, the
        /// audience is the client id, and signing keys are read from the domain's
        /// /.well-known/jwks.json path; every validation check is enabled.
        /// </summary>
        private JwtTokenParseOptions CreateIdTokenParseOptions()
        {
            return new JwtTokenParseOptions
            {
                ValidationChecks = JwtValidationChecks.All,
                ValidIssuer = $"https://{_config.Domain}/",
                ValidAudience = _config.ClientId,
                JwksUri = $"https://{_config.Domain}/.well-known/jwks.json"
            };
        }
        
        /// <summary>
        /// Builds the authorization URL for starting a login
        /// </summary>
        /// <param name="challenge">PKCE challenge for authorization</param>
        /// <returns>Authorization URL string</returns>
        public string BuildAuthorizationUrl(PkceChallenge challenge)
        {
            // LoginUrl is a composite format string: {0} gets the client id, {1} the PKCE code
            // challenge and {2} the state. Invariant culture keeps the result the same on any
            // machine locale, and a placeholder above {2} throws FormatException.
            return string.Format
            (
                provider: CultureInfo.InvariantCulture,
                format: _config.LoginUrl,
                arg0: _config.ClientId,
                arg1: challenge.CodeChallenge,
                arg2: challenge.State
            );
        }

        /// <summary>
        /// Picks the state-data shape for the state machine: InitiatingLogin needs a pending login
        /// and LoggedIn needs a current session. When the needed part is null, the state falls
        /// through to DefaultStateData, which carries only the shared fields.
        /// </summary>
        public IAuthStateData BuildStateData(AuthState currentState, AuthFsmStateData fsmStateData)
        {
            return currentState switch
            {
                AuthState.InitiatingLogin when fsmStateData.PendingLogin is not null =>
                    new InitiatingLoginStateData
                    (
                        AuthorizationUrl: fsmStateData.PendingLogin.AuthorizationUrl,
                        ChallengeExpiresAt: fsmStateData.PendingLogin.Challenge.ExpiresAt,
                        State: fsmStateData.PendingLogin.Challenge.StateData,
                        TransitionContext: fsmStateData.TransitionContext,
                        ActiveSessions: fsmStateData.ActiveSessions,
                        CurrentSession: fsmStateData.CurrentSession
                    ),
                AuthState.LoggedIn when fsmStateData.CurrentSession is not null =>
                    new LoggedInStateData
                    (
                        User: fsmStateData.CurrentSession.UserInfo,
                        AccessToken: fsmStateData.CurrentSession.AccessToken,
                        AccessTokenExpiresAt: fsmStateData.CurrentSession.AccessTokenExpiresAt,
                        TransitionContext: fsmStateData.TransitionContext,
                        ActiveSessions: fsmStateData.ActiveSessions,
                        CurrentSession: fsmStateData.CurrentSession
                    ),
                _ =>
                    new DefaultStateData
                    (
                        TransitionContext: fsmStateData.TransitionContext,
                        ActiveSessions: fsmStateData.ActiveSessions,
                        CurrentSession: fsmStateData.CurrentSession
                    )
            };
        }

        /// <summary>
        /// Optional server check of an access token. With no validation URL configured, every token
        /// counts as valid. Otherwise a 2xx is Success and 401 is SessionExpired, the one code
        /// RefreshTokensAsync treats as fatal; any other status or an exception is
        /// ValidationFailed.
        /// </summary>
        public async Task<(TokenRefreshErrorCode ErrorCode, Exception? Exception)> ValidateAccessTokenAsync(string accessToken)
        {
            if(string.IsNullOrWhiteSpace(_config.AccessTokenValidationUrl))
            {
                return (TokenRefreshErrorCode.Success, null);
            }

            try
            {
                // The named client, HTTP method and URL all come from configuration.
                var httpClient = _httpClientFactory.CreateClient(_config.AccessTokenValidationClientName);
                using var request = new HttpRequestMessage(_config.AccessTokenValidationMethod, _config.AccessTokenValidationUrl);
                request.Headers.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", accessToken);
                // Send the current UTC timestamp as the last-seen time
                request.Headers.TryAddWithoutValidation("X-Last-Seen", DateTimeOffset.UtcNow.ToString("O", System.Globalization.CultureInfo.InvariantCulture));
                using HttpResponseMessage response = await httpClient.SendAsync(request);

                if(response.IsSuccessStatusCode)
                {
                    return (TokenRefreshErrorCode.Success, null);
                }

                if(response.StatusCode == HttpStatusCode.Unauthorized)
                {
                    return (TokenRefreshErrorCode.SessionExpired, new InvalidOperationException("Access token is invalid"));
                }

                return (TokenRefreshErrorCode.ValidationFailed, new InvalidOperationException("Failed to validate access token"));
            }
            catch(Exception ex)
            {
                return (TokenRefreshErrorCode.ValidationFailed, ex);
            }
        }
        
        #endregion



        #region Private Methods

        /// <summary>
        /// Stored times are wrapped with a zero offset, so they are read as UTC; this mirrors the
        /// UtcDateTime conversion used when saving.
        /// </summary>
        private static List<LoggedInSession> ToLoggedInSessionsFromSessions(IReadOnlyList<SessionRecord> sessions)
        {
            List<LoggedInSession> result = new List<LoggedInSession>();
            foreach (SessionRecord session in sessions)
            {
                result.Add(item: new LoggedInSession
                {
                    UserId         = session.UserId,
                    UserInfo       = session.UserInfo,
                    LastAccessedAt = new DateTimeOffset(dateTime: session.LastAccessedAt, offset: TimeSpan.Zero),
                    LastLoginAt    = new DateTimeOffset(dateTime: session.LastLoginAt, offset: TimeSpan.Zero),
                    IsActive       = session.IsActive,
                    LoginSessionId = session.LoginSessionId,
                    WorkspaceVisitId = session.WorkspaceVisitId
                });
            }

            return result;
        }

        /// <summary>
        /// The record's user id is taken from userInfo, so the record key always matches the
        /// embedded profile.
        /// </summary>
        private static SessionRecord ToSessionRecord(Database.Contracts.Models.Unified.UserInfo userInfo, bool isActive, DateTime lastLoginAt, DateTime lastAccessedAt, string loginSessionId, string workspaceVisitId)
        {
            return new SessionRecord
            (
                userId: userInfo.UserId,
                isActive: isActive,
                lastLoginAt: lastLoginAt,
                lastAccessedAt: lastAccessedAt,
                userInfo: userInfo,
                loginSessionId: loginSessionId,
                workspaceVisitId: workspaceVisitId
            );
        }

        /// <summary>
        /// Attempts to retrieve user info from the access token and returns the exception if it fails
        /// </summary>
        /// <param name="tokens">Token set containing access token</param>
        /// <returns>Tuple of userInfo if successful or null and exception if failed or null</returns>
        private async Task<(UserInfo? userInfo, Exception? exception)> TryGetUserInfo(TokenSet tokens)
        {
            // Any failure from token parsing, claim lookup or the GraphQL call becomes a returned
            // exception, so CreateSessionFromAuthCodeAsync can report GetUserInfoFailed instead of
            // Unknown.
            try
            {
                UserInfo getUserInfoResult = await GetUserInfo(tokens);
                return (getUserInfoResult, null);
            }
            catch (Exception ex)
            {
                return (null, ex);
            }
        }
        #endregion
    }
}
