/*
 * Runs the sign-in lifecycle as an Akka.NET finite-state machine. It holds all known workspace
 * sessions and at most one current session. Requests such as StartLogin, CompleteLogin,
 * RefreshToken, SwitchWorkspace, RemoveWorkspace and StartLogout go to the handler for the current
 * state. Slow work is handed to the session manager, hook executor or browser launcher, and its
 * task is piped back to this actor as an internal completion message that a state handler then
 * finishes. Session data lives in the FSM state data and is replaced through Using with values
 * built by its With* methods. Every real state change is reported to the parent actor, and in
 * Initializing and InitiatingLogin unmatched messages are stashed and replayed after the next
 * transition.
 */
using Akka.Actor;
using Akka.Event;
using Quanero.AuthManager.Contracts.ActorMessages;
using Quanero.AuthManager.Contracts.Config;
using Quanero.AuthManager.Contracts.Enums;
using Quanero.AuthManager.Contracts.Interfaces;
using Quanero.AuthManager.Contracts.Models;
using Quanero.AuthManager.Helpers;
using Quanero.Audit.Services;
using Quanero.OAuth.Contracts.Interfaces;
using Quanero.Shareable.Contracts.Enums;
using Microsoft.Extensions.Options;
using Akka.Dispatch;
using Quanero.Analytics.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.AuthManager.Actors;

/// <summary>
///     FSM-based Auth Manager Worker Actor that manages unified multi-user authentication.
/// </summary>
public class AuthManagerWorkerActor : FSM<AuthState, AuthFsmStateData>, IWithUnboundedStash, IRequiresMessageQueue<IUnboundedDequeBasedMessageQueueSemantics>
{
    /// <summary>
    /// Options value is read once at construction. Only CodeChallengeExpirySeconds is used here, as
    /// the default PKCE challenge lifetime when a StartLogin carries none.
    /// </summary>
    private readonly AuthManagerConfig _config;
    private readonly IPkceGenerator _pkceGenerator;
    private readonly IAuthSessionManager _sessionManager;
    private readonly IBrowserLauncher _browserLauncher;
    private readonly ILoggingAdapter _logger;
    private readonly IBuildInfo _buildInfo;
    /// <summary>
    /// Database actor that is passed to every session-manager call that loads, persists or clears
    /// sessions; this actor never messages it directly.
    /// </summary>
    private readonly IActorRef _crudDbActorRef;
    /// <summary>
    /// Target for fire-and-forget analytics events sent through the helper classes; no reply from
    /// it is awaited or handled.
    /// </summary>
    private readonly IActorRef _analyticsActor;
    /// <summary>
    /// Target for fire-and-forget audit events built by LoginAuditEventHelper; nothing is read back
    /// from it.
    /// </summary>
    private readonly IActorRef _auditEventWorker;
    private readonly IAuthHookExecutor _hookExecutor;
    private readonly ISystemInfo _systemInfo;
    private readonly IInstallationInfo _installationInfo;

    /// <summary>
    /// Set by Akka.NET because the class implements IWithUnboundedStash. The deque-based mailbox
    /// required on the class lets unstashed messages go back to the front of the mailbox.
    /// </summary>
    public IStash Stash { get; set; }

    public AuthManagerWorkerActor(
        IOptions<AuthManagerConfig> configOptions,
        IPkceGenerator pkceGenerator,
        IAuthSessionManager sessionManager,
        IBrowserLauncher browserLauncher,
        IActorDependencyResolver actorDependencyResolver,
        IBuildInfo buildInfo,
        IAuthHookExecutor hookExecutor,
        ISystemInfo systemInfo,
        IInstallationInfo installationInfo)
    {
        // Context is usable here because Akka.NET runs the constructor during actor creation. The
        // logger and the three service actor references are resolved once and kept for the actor's
        // lifetime.
        _logger = Context.GetLogger();
        _config = configOptions.Value;
        _pkceGenerator = pkceGenerator;
        _sessionManager = sessionManager;
        _browserLauncher = browserLauncher;
        _buildInfo = buildInfo;
        _hookExecutor = hookExecutor;
        _systemInfo = systemInfo;
        _installationInfo = installationInfo;
        // Service actors are looked up by registry key once, at construction, rather than per
        // message.
        _crudDbActorRef = actorDependencyResolver.GetRequiredServiceActor(ActorRegistry.SqliteActor);
        _analyticsActor = actorDependencyResolver.GetRequiredServiceActor(ActorRegistry.AdobeAnalyticsActor);
        _auditEventWorker = actorDependencyResolver.GetRequiredServiceActor(ActorRegistry.AuditEventsWorker);

        // Define states
        When(AuthState.Initializing, HandleInitializingState);
        // Each state gets its own handler. A message that a handler does not match falls to its
        // discard arm, which stashes it in Initializing and InitiatingLogin and logs and drops it
        // in every other state.
        When(AuthState.LoggedOut, HandleLoggedOutState);
        When(AuthState.InitiatingLogin, HandleInitiatingLoginState);
        When(AuthState.LoggedIn, HandleLoggedInState);
        When(AuthState.LoggingOut, HandleLoggingOutState);
        When(AuthState.SessionExpired, HandleSessionExpiredState);
        When(AuthState.SwitchingWorkspace, HandleSwitchingWorkspaceState);

        // Start the FSM
        StartWith(AuthState.Initializing, AuthFsmStateData.Empty);

        // Trigger FSM start
        Self.Tell(new AuthManagerInternalMessages.InitializeAuth());

        // Handle state transitions
        OnTransition((fromState, toState) =>
        {
            // Runs for every transition registered through GoTo, before the new state data is
            // installed.
            _logger.Info("AuthManagerWorkerActor State transition: {0} -> {1}", fromState, toState);

            // Cancel login timeout when leaving InitiatingLogin
            if (fromState == AuthState.InitiatingLogin)
            {
                // Any exit from InitiatingLogin cancels the timer, whether by success, failure,
                // cancel or timeout, so a late StateTimeout is not delivered after the login has
                // ended.
                CancelTimer("loginTimeout");
            }

            // Restart login timeout when entering InitiatingLogin with a fresh PKCE challenge
            if (toState == AuthState.InitiatingLogin && NextStateData.PendingLogin != null)
            {
                // The timer length is the time left on the PKCE challenge. For example, a
                // challenge expiring 300 s from now arms a 300 s timer that delivers StateTimeout
                // to HandleLoginTimeout. An already expired challenge arms no timer, and
                // CompleteLogin then rejects it as expired.
                var remaining = NextStateData.PendingLogin.Challenge.ExpiresAt -
                                DateTimeOffset.UtcNow;
                if (remaining > TimeSpan.Zero)
                    SetTimer("loginTimeout", StateTimeout.Instance, remaining, repeat: false);
            }

            // NextStateData is the data being entered and StateData the data being left, because
            // transition callbacks run before the new data replaces the old.
            NotifyStateChange(fromState, toState, NextStateData, StateData);
            // Replaying the stash after each transition lets messages held back in Initializing or
            // InitiatingLogin be tried again in the new state, where they are handled, stashed
            // again or dropped.
            Stash?.UnstashAll();
        });

        // Initialize the FSM
        Initialize();
    }

    #region State Handlers

    /// <summary>
    ///     Handles initializing state - checks for existing session on startup.
    /// </summary>
    private State<AuthState, AuthFsmStateData> HandleInitializingState(Event<AuthFsmStateData> state)
    {
        // Until sessions are loaded and a token is acquired, only the startup chain and status
        // queries run. User requests such as StartLogin wait in the stash until the first
        // transition.
        return state.FsmEvent switch
        {
            AuthManagerInternalMessages.InitializeAuth => HandleInitializeSession(),
            AuthManagerInternalMessages.InitializationComplete complete => HandleInitializationComplete(complete.Result),
            AuthManagerInternalMessages.AcquireToken acquireToken => HandleAcquireToken(acquireToken),
            AuthManagerInternalMessages.AcquireTokenComplete tokenComplete => HandleAcquireTokenComplete(tokenComplete),
            GetAuthStatus => HandleGetAuthStatus(),
            _ => StashMessage()
        };
    }

    /// <summary>
    ///     Handles logged out state - no active session.
    /// </summary>
    private State<AuthState, AuthFsmStateData> HandleLoggedOutState(Event<AuthFsmStateData> state)
    {
        // Only a fresh login or a status query does anything here; the login reason defaults to
        // LoginInitiate.
        return state.FsmEvent switch
        {
            GetAuthStatus => HandleGetAuthStatus(),
            StartLogin startLogin => HandleStartLogin(startLogin),
            _ => IgnoreMessage(state.FsmEvent)
        };
    }

    private State<AuthState, AuthFsmStateData> HandleSessionExpiredState(Event<AuthFsmStateData> state)
    {
        // Behaves like LoggedOut but tags the login with StartLoginAfterSessionExpired and also
        // accepts CancelLogin, which goes through TransitionToLoggedOutOrSwitch.
        return state.FsmEvent switch
        {
            GetAuthStatus => HandleGetAuthStatus(),
            StartLogin startLogin => HandleStartLogin(startLogin, AuthTransitionReason.StartLoginAfterSessionExpired),
            CancelLogin => HandleCancelLogin(),
           _ => IgnoreMessage(state.FsmEvent)
        };
    }

    /// <summary>
    ///     Handles initiating login state - browser flow in progress.
    /// </summary>
    private State<AuthState, AuthFsmStateData> HandleInitiatingLoginState(Event<AuthFsmStateData> state)
    {
        // While the browser flow runs, the outcome is decided by CompleteLogin with its piped
        // LoginFlowComplete, by a cancel or by the challenge timer. Other requests, such as
        // refreshes, are stashed until the state changes.
        return state.FsmEvent switch
        {
            GetAuthStatus => HandleGetAuthStatus(),
            CompleteLogin completeLogin => HandleCompleteLogin(completeLogin),
            AuthManagerInternalMessages.LoginFlowComplete flowComplete => HandleLoginFlowComplete(flowComplete),
            CancelLogin => HandleCancelLogin(),
            StateTimeout => HandleLoginTimeout(),
            _ => StashMessage()
        };
    }

    /// <summary>
    ///     Handles logged in state - user has valid session.
    /// </summary>
    private State<AuthState, AuthFsmStateData> HandleLoggedInState(Event<AuthFsmStateData> state)
    {
        // Normal operating state. It also handles the completions of its own refreshes and accepts
        // a further StartLogin, tagged StartLoginAfterLogin, to add another workspace.
        return state.FsmEvent switch
        {
            GetAuthStatus => HandleGetAuthStatus(),
            RefreshToken => HandleRefreshToken(),
            RefreshUserInfo => HandleRefreshUserInfo(),
            AuthManagerInternalMessages.UserInfoRefreshComplete userInfoComplete => HandleUserInfoRefreshComplete(userInfoComplete),
            AuthManagerInternalMessages.TokenRefreshComplete tokenComplete => HandleTokenRefreshComplete(tokenComplete),
            StartLogout => HandleStartLogout(),
            RemoveWorkspace removeWorkspace => HandleRemoveWorkspace(removeWorkspace),
            StartLogin startLogin => HandleStartLogin(startLogin, AuthTransitionReason.StartLoginAfterLogin),
            SwitchWorkspace switchWorkspace => HandleSwitchWorkspace(switchWorkspace),
            _ => IgnoreMessage(state.FsmEvent)
        };
    }

    /// <summary>
    ///     Handles switching workspace state - workspace switch or removal in progress.
    /// </summary>
    private State<AuthState, AuthFsmStateData> HandleSwitchingWorkspaceState(Event<AuthFsmStateData> state)
    {
        // Entered from LoggedIn either for a switch to another user or for a workspace removal.
        // Here SwitchWorkspace is the forwarded copy to process. New user requests arriving
        // meanwhile are dropped, not stashed.
        return state.FsmEvent switch
        {
            GetAuthStatus => HandleGetAuthStatus(),
            SwitchWorkspace switchWorkspaceMessage => HandleProcessPendingSwitchWorkspace(switchWorkspaceMessage),
            AuthManagerInternalMessages.UserInfoRefreshComplete userInfoComplete => HandleUserInfoRefreshComplete(userInfoComplete),
            AuthManagerInternalMessages.SessionRemoved sessionRemoved => HandleSessionRemoved(sessionRemoved),
            _ => IgnoreMessage(state.FsmEvent)
        };
    }

    /// <summary>
    ///     Handles logging out state - logout in progress.
    /// </summary>
    private State<AuthState, AuthFsmStateData> HandleLoggingOutState(Event<AuthFsmStateData> state)
    {
        // Logout runs as LogoutComplete, then ExecuteHooks, then HooksComplete, each sent back to
        // this actor. All three keep the original requester as sender so the final
        // StartLogoutResponse reaches it.
        return state.FsmEvent switch
        {
            GetAuthStatus => HandleGetAuthStatus(),
            AuthManagerInternalMessages.LogoutComplete logoutComplete => HandleLogoutCompleteWithHooks(logoutComplete),
            AuthManagerInternalMessages.ExecuteHooks executeHooks => HandleExecutePreLogoutHooks(executeHooks),
            AuthManagerInternalMessages.HooksComplete => HandlePreLogoutHooksComplete(),
            _ => IgnoreMessage(state.FsmEvent)
        };
    }

    /// <summary>
    /// Keeps state and data unchanged; the dropped message is not retried later.
    /// </summary>
    private State<AuthState, AuthFsmStateData> IgnoreMessage(object message)
    {
        _logger.Debug("State {0} - ignoring message: {1}", StateName, message.GetType().Name);
        return Stay();
    }

    /// <summary>
    /// Holds the current message until the next transition, whose callback calls UnstashAll.
    /// </summary>
    private State<AuthState, AuthFsmStateData> StashMessage()
    {
        Stash?.Stash();
        return Stay();
    }

    /// <summary>
    ///     Handles the InitializeAuth message.
    /// </summary>
    private State<AuthState, AuthFsmStateData> HandleInitializeSession()
    {
        _logger.Info("Initializing auth manager - checking for existing session");
        // The load is not awaited here. Its result comes back as InitializationComplete, which is
        // handled in Initializing like any other message.
        InitializeSessionAsync()
            .PipeTo(Self,
                success: result => new AuthManagerInternalMessages.InitializationComplete(result));
        return Stay();
    }

    /// <summary>
    ///     Loads the existing sessions on startup.
    /// </summary>
    private async Task<AuthManagerInternalMessages.InitializationResult> InitializeSessionAsync()
    {
        // Exceptions are caught so the piped task always completes with a result. A failure
        // becomes an unsuccessful result with an empty session map, which
        // HandleInitializationComplete treats as no session.
        try
        {
            var activeSessions = await _sessionManager.InitializeSessionAsync(_crudDbActorRef);
            return new AuthManagerInternalMessages.InitializationResult(true, activeSessions);
        }
        catch (Exception ex)
        {
            _logger.Error(ex, "Error during session initialization");
            return new AuthManagerInternalMessages.InitializationResult(false,
                new Dictionary<string, LoggedInSession>());
        }
    }

    /// <summary>
    ///     Handles InitializationComplete message.
    /// </summary>
    private State<AuthState, AuthFsmStateData> HandleInitializationComplete(
        AuthManagerInternalMessages.InitializationResult result)
    {
        // If there is no active session then move to LoggedOut state
        if (!result.Success || result.ActiveSessions.Count == 0)
        {
            _logger.Info("Initialization complete - no active session, transitioning to LoggedOut");
            // A failed load and an empty one are treated alike: the FSM enters LoggedOut with
            // empty data.
            var newState = AuthFsmStateData.Empty
                .WithTransitionContext(AuthTransitionContext.Create(AuthTransitionReason.InitializationNoSession));

            return GoTo(AuthState.LoggedOut).Using(newState);
        }

        // User is logged in - get the most recently used user
        var mostRecentSession = result.ActiveSessions.Values.OrderByDescending(s => s.LastAccessedAt).First();

        // The most recently accessed session becomes current. For example, sessions last used at
        // 09:00 and 11:30 yield the 11:30 one. All loaded sessions stay in ActiveSessions for
        // later switching.
        var stateData = new AuthFsmStateData
        {
            ActiveSessions = result.ActiveSessions,
            CurrentSession = mostRecentSession,
            TransitionContext = AuthTransitionContext.Create(AuthTransitionReason.InitializationNoSession)
        };

        _logger.Info("Initialization found {0} active session(s), acquiring token for: {1}",
            result.ActiveSessions.Count, mostRecentSession.UserId);

        // If Found a valid session then acquire a new token
        Self.Tell(new AuthManagerInternalMessages.AcquireToken(mostRecentSession));
        // Stay keeps the FSM in Initializing, so the AcquireToken sent above is handled by
        // HandleAcquireToken there. Entering LoggedIn waits for the token result.
        return Stay().Using(stateData);
    }

    /// <summary>
    ///     Handles AcquireToken message.
    /// </summary>
    private State<AuthState, AuthFsmStateData> HandleAcquireToken(AuthManagerInternalMessages.AcquireToken msg)
    {
        // The session travels inside the completion message, so HandleAcquireTokenComplete knows
        // which user the result belongs to without another lookup.
        _sessionManager.RefreshTokensAsync(msg.Session.UserId, _crudDbActorRef)
            .PipeTo(Self,
                success: result => new AuthManagerInternalMessages.AcquireTokenComplete(result, msg.Session));
        return Stay();
    }

    /// <summary>
    ///     Handles AcquireTokenComplete message.
    /// </summary>
    private State<AuthState, AuthFsmStateData> HandleAcquireTokenComplete(
        AuthManagerInternalMessages.AcquireTokenComplete complete)
    {
        var result = complete.Result;

        // Check if session is expired
        if (IsSessionExpired(result.ErrorCode))
        {
            _logger.Error(result.Exception, "Token acquisition failed - session expired for user: {0} with code {1}",
                complete.Session.UserId, result.ErrorCode);
            // An expired-session code leads to SessionExpired instead of LoggedIn, so the user
            // must log in again.
            return HandleSessionExpired(complete.Session.UserId);
        }

        // Any other outcome enters LoggedIn, including a non-expiry error. Tokens replace the
        // stored ones only when the result carries them; otherwise the session keeps the tokens it
        // was loaded with.
        var updatedSession = result.Tokens != null ? complete.Session.WithToken(result.Tokens) : complete.Session;
        return GoTo(AuthState.LoggedIn).Using(StateData.WithSession(updatedSession));
    }

    /// <summary>
    ///     Handles SwitchWorkspace message.
    /// </summary>
    private State<AuthState, AuthFsmStateData> HandleSwitchWorkspace(SwitchWorkspace msg)
    {
        // A switch to the user who is already current is answered as success at once, and the FSM
        // stays in LoggedIn.
        if (msg.UserId == StateData.CurrentSession?.UserId)
        {
            _logger.Info("Received SwitchWorkspace for current active user {0}, skipping processing", msg.UserId);
            // Re-queueing here would bring the same request back to LoggedIn again and again.
            Sender.Tell(new SwitchWorkspaceResponse(true, msg.UserId));
            return Stay().Using(StateData);
        }

        // Forward keeps the original sender. The copy is dequeued after this handler's GoTo takes
        // effect, so it reaches HandleProcessPendingSwitchWorkspace in SwitchingWorkspace, which
        // replies to that sender.
        Self.Forward(msg);

        return GoTo(AuthState.SwitchingWorkspace).Using(StateData.WithTransitionContext(
            AuthTransitionContext.Create(AuthTransitionReason.SwitchWorkspaceRequested)));
    }

    private State<AuthState, AuthFsmStateData> HandleProcessPendingSwitchWorkspace(SwitchWorkspace msg)
    {
        _logger.Info("Switching workspace to user: {0}", msg.UserId);
        // RequireSession demands a current session. Its user id is the source of the switch and is
        // reported in the audit events and in the failure response.
        var existingUserId = StateData.RequireSession(nameof(SwitchWorkspace)).UserId;

        // Verify the user exists in our sessions
        if (!StateData.ActiveSessions.TryGetValue(msg.UserId, out var targetSession))
        {
            _logger.Warning("SwitchWorkspace failed - user {0} not in active sessions", msg.UserId);

            // Fire SwitchWorkspaceResult audit event - failed (UserNotInActiveSessions)
            LoginAuditHelper.FireEvent(_auditEventWorker,
                LoginAuditEventHelper.CreateSwitchWorkspaceFailedEvent(existingUserId, msg.UserId,
                    "UserNotInActiveSessions", "User not in active sessions"));

            // For an unknown target, the requester gets a failure carrying the unchanged current
            // user id, and the FSM returns to LoggedIn with unchanged data.
            Sender.Tell(new SwitchWorkspaceResponse(false, existingUserId, "User not in active sessions"));
            return GoTo(AuthState.LoggedIn).Using(StateData);
        }

        var sourceUserInfo = StateData.RequireSession(nameof(SwitchWorkspace)).UserInfo;

        // Fire SwitchWorkspaceInitiate analytics event
        WorkspaceSwitchAnalyticsHelper.FireInitiate(
            _analyticsActor, 
            sourceUserInfo.GlobalCustomerId, 
            targetSession.UserInfo.GlobalCustomerId);
        
        // Fire SwitchWorkspaceResult audit event - success
        LoginAuditHelper.FireEvent(_auditEventWorker,
            LoginAuditEventHelper.CreateSwitchWorkspaceSuccessEvent(existingUserId, msg.UserId));

        // Switch to the target user
        var updatedSession = targetSession with
        {
            LastAccessedAt = DateTimeOffset.UtcNow,
            IsActive = true,
            WorkspaceVisitId = Guid.NewGuid().ToString()
        };

        // The target session gets a fresh access time, is marked active and gets a new
        // WorkspaceVisitId before it is persisted. The persist task is not awaited.
        _sessionManager.PersistWorkspaceSwitchAsync(_crudDbActorRef, updatedSession);
        // WithSession with the WorkspaceSwitched reason makes the target the current session in
        // the state data.
        var newStateData = StateData.WithSession(updatedSession, AuthTransitionReason.WorkspaceSwitched);

        Sender.Tell(new SwitchWorkspaceResponse(true, msg.UserId));

        // Refresh token and user info for the new user
        Self.Tell(new RefreshToken());
        // Both requests queue behind the transition below, so they run in LoggedIn for the new
        // current user. They are sent with this actor as sender, so their responses come back here
        // and LoggedIn ignores them.
        Self.Tell(new RefreshUserInfo());

        return GoTo(AuthState.LoggedIn).Using(newStateData);
    }

    /// <summary>
    ///     Handles StartLogin message.
    /// </summary>
    private State<AuthState, AuthFsmStateData> HandleStartLogin(StartLogin msg,
        AuthTransitionReason? transitionReason = null)
    {
        // Reason defaults to LoginInitiate; SessionExpired and LoggedIn pass their own reasons.
        // The reason flows into the transition context and the LoginInitiated audit event.
        var reason = transitionReason ?? AuthTransitionReason.LoginInitiate;
        _logger.Info("Starting login flow (OpenBrowser: {0}, Reason: {1})", msg.OpenBrowser, reason);

        try
        {
            // A per-request expiry in seconds overrides the configured default and is passed to
            // the PKCE generator together with the client details.
            var expirySeconds = msg.CodeChallengeExpirySeconds ?? _config.CodeChallengeExpirySeconds;
            // The email comes from whichever active session the dictionary yields first, or is
            // null when there are none. A blank or whitespace OrgId becomes null.
            var clientInfo = new AuthorizationClientInfo
            {
                ClientVersion = _buildInfo.AppVersion.ToString(),
                ClientType = "NextGenDesktopApp",
                TrayVersion = msg.XTrayVersion,
                Flow = "orgs",
                MachineId = _installationInfo.UserInstallationId,
                MachineName = _systemInfo.MachineName,
                Lang = msg.Lang,
                Email = StateData.ActiveSessions.Values.FirstOrDefault()?.UserInfo.Email,
                OrgId = string.IsNullOrWhiteSpace(msg.OrgId) ? null : msg.OrgId
            };
            // The authorization URL is built from the generated challenge, so each login attempt
            // has its own URL.
            var pkceChallenge = _pkceGenerator.Generate(expirySeconds, clientInfo);

            // Build authorization URL, including optional org parameter when OrgId specified
            var authUrl = _sessionManager.BuildAuthorizationUrl(pkceChallenge);

            // Open browser if requested
            if (msg.OpenBrowser)
                _browserLauncher.OpenUrl(authUrl);

            // Transition to InitiatingLogin
            var newStateData = StateData.WithPendingLogin(pkceChallenge, authUrl)
                .WithTransitionContext(AuthTransitionContext.Create(reason));

            // The caller gets the URL, the challenge's StateData and its expiry whether or not a
            // browser was opened.
            Sender.Tell(new StartLoginResponse(true, authUrl, pkceChallenge.StateData,
                pkceChallenge.ExpiresAt));

            // Fire AdobeLoginInitiateUI analytics event (fire-and-forget)
            LoginAnalyticsHelper.FireEvent(_analyticsActor, AdobeAnalyticsEventName.LoginInitiate);
            
            // Fire LoginInitiated audit event
            LoginAuditHelper.FireEvent(_auditEventWorker, LoginAuditEventHelper.CreateLoginInitiatedEvent(reason.ToString()));

            // The pending challenge stored here is what CompleteLogin validates and what the
            // transition callback uses to arm the login timer.
            return GoTo(AuthState.InitiatingLogin).Using(newStateData);
        }
        catch (Exception ex)
        {
            _logger.Error(ex, "Failed to start login");
            // An exception from building the challenge or URL, or from launching the browser, is
            // answered with a failure and leaves state and data unchanged.
            Sender.Tell(new StartLoginResponse(false, ErrorMessage: ex.Message));
            return Stay();
        }
    }

    /// <summary>
    ///     Handles CompleteLogin message.
    /// </summary>
    private State<AuthState, AuthFsmStateData> HandleCompleteLogin(CompleteLogin msg)
    {
        // Rejects the callback when there is no pending challenge or when it has expired. Both
        // cases send PkceChallengeExpired and leave the login through
        // TransitionToLoggedOutOrSwitch.
        if (StateData.PendingLogin == null || StateData.PendingLogin.Challenge.IsExpired)
        {
            _logger.Warning("No valid PKCE challenge not found");

            const string errorMessageText = "No valid active login challenge";
            Sender.Tell(new CompleteLoginResponse(
                Success: false,
                ErrorCode: LoginErrorCode.PkceChallengeExpired,
                ErrorMessage: errorMessageText));

            // Fire LoginError analytics event
            LoginAnalyticsHelper.FireLoginError(_analyticsActor, LoginErrorCode.PkceChallengeExpired, errorMessageText);
            
            // Fire LoginFailed audit event
            LoginAuditHelper.FireLoginFailed(_auditEventWorker, LoginErrorCode.PkceChallengeExpired.ToString(), errorMessageText);

            return TransitionToLoggedOutOrSwitch(AuthTransitionReason.PkceValidationFailed);
        }

        // Sender is captured now because the piped result arrives while a different message is
        // being processed. The captured sender travels inside LoginFlowComplete and as the pipe's
        // sender.
        var originalSender = Sender;

        // Get the login session ID from existing sessions or generate a new one
        var loginSessionId =
            StateData.ActiveSessions.Values.FirstOrDefault()?.LoginSessionId
            ?? Guid.NewGuid().ToString();
        // An existing LoginSessionId from any active session is reused, so an added workspace
        // shares it; a first login gets a new GUID. The code exchange runs asynchronously and its
        // result returns as LoginFlowComplete while the FSM stays in InitiatingLogin.
        _sessionManager.CreateSessionFromAuthCodeAsync(msg, StateData.PendingLogin!.Challenge, _crudDbActorRef,
                loginSessionId)
            .PipeTo(Self,
                originalSender,
                success: result => new AuthManagerInternalMessages.LoginFlowComplete(result, originalSender));

        // Stay in the current state while the async flow completes
        return Stay();
    }

    /// <summary>
    ///     Handles LoginFlowComplete message.
    /// </summary>
    private State<AuthState, AuthFsmStateData> HandleLoginFlowComplete(
        AuthManagerInternalMessages.LoginFlowComplete complete)
    {
        var result = complete.Result;

        // A result counts as success only if it is flagged so and both tokens and user info are
        // present. Anything else is reported to the requester, analytics and audit as a failure.
        if (!result.Success || result.Tokens == null || result.UserInfo == null)
        {
            _logger.Error(result.Exception, "Login flow failed: {0} - {1}", result.ErrorCode, result.ErrorMessage);

            // Tell the original sender about the failure
            complete.OriginalSender.Tell(new CompleteLoginResponse(
                Success: false,
                ErrorCode: result.ErrorCode,
                ErrorMessage: result.ErrorMessage));
            
            // Fire LoginError analytics event
            LoginAnalyticsHelper.FireLoginError(_analyticsActor, result.ErrorCode, result.ErrorMessage);
            
            // Fire LoginFailed audit event
            LoginAuditHelper.FireLoginFailed(
                _auditEventWorker,
                result.ErrorCode?.ToString() ?? "Unknown",
                result.ErrorMessage ?? "Login failed");
            // A workspace-fetch failure gets its own transition reason; every other error is
            // recorded as PkceValidationFailed.
            var transition = result.ErrorCode == LoginErrorCode.UserWorkspaceFetchFailure
                ? AuthTransitionReason.LoginFailedWithWorkspaceFailure
                : AuthTransitionReason.PkceValidationFailed;
            return TransitionToLoggedOutOrSwitch(transition);
        }

        _logger.Info("Login flow completed successfully for user: {0}", result.UserInfo.UserId);

        // Tell the original sender about success
        complete.OriginalSender.Tell(new CompleteLoginResponse(
            Success: true,
            AccessToken: result.Tokens.AccessToken,
            AccessTokenExpiresAt: result.Tokens.AccessTokenExpiresAt,
            User: result.UserInfo));
        
        // Fire IdentityLinked analytics event (fire-and-forget)
        LoginAnalyticsHelper.FireEvent(_analyticsActor, AdobeAnalyticsEventName.LoginSuccess);

        // Fire IdentityLinked audit event
        LoginAuditHelper.FireEvent(_auditEventWorker, LoginAuditEventHelper.CreateIdentityLinkedEvent());

        // Create a single session from the login flow result
        var now = DateTimeOffset.Now;
        // The new session starts active, with access and login times set to now and with the login
        // and workspace ids the flow returned. WithSession then makes it current under
        // LoginCompleted.
        var session = new LoggedInSession
        {
            UserId = result.UserInfo.UserId,
            UserInfo = result.UserInfo,
            LastAccessedAt = now,
            AccessToken = result.Tokens.AccessToken,
            IdToken = result.Tokens.IdToken,
            AccessTokenExpiresAt = result.Tokens.AccessTokenExpiresAt,
            LastLoginAt = now,
            IsActive = true,
            LoginSessionId = result.LoginSessionId, // Track which login session this belongs to
            WorkspaceVisitId = result.WorkspaceVisitId
        };

        // Transition to LoggedIn state
        return GoTo(AuthState.LoggedIn)
            .Using(StateData.WithSession(session, AuthTransitionReason.LoginCompleted));
    }

    /// <summary>
    ///     Handles CancelLogin message.
    /// </summary>
    private State<AuthState, AuthFsmStateData> HandleCancelLogin()
    {
        _logger.Info("Cancelling login");

        // The requester is told of success before any state change, and the cancel is recorded as
        // a UserCancelled login error.
        Sender.Tell(new CancelLoginResponse(true));
        
        // Fire LoginError analytics event for user cancellation
        LoginAnalyticsHelper.FireLoginError(_analyticsActor, LoginErrorCode.UserCancelled, "Login cancelled by user");
        
        // Fire LoginFailed audit event
        LoginAuditHelper.FireLoginFailed(_auditEventWorker, LoginErrorCode.UserCancelled.ToString(), "Login cancelled by user");

        // If an earlier session is still current, a cancel returns to LoggedIn. Otherwise the next
        // session is chosen, or the FSM becomes LoggedOut.
        return TransitionToLoggedOutOrSwitch(AuthTransitionReason.LoginCancelled);
    }

    /// <summary>
    ///     Handles StateTimeout message.
    /// </summary>
    private State<AuthState, AuthFsmStateData> HandleLoginTimeout()
    {
        // Reached through the loginTimeout timer armed on entering InitiatingLogin. No requester
        // is waiting, so only analytics and audit hear of it.
        _logger.Warning("Login timed out - PKCE challenge expired");
        const string errorMessage = "Login timed out - PKCE challenge expired";
        // Fire LoginError analytics event for timeout
        LoginAnalyticsHelper.FireLoginError(_analyticsActor, LoginErrorCode.PkceChallengeExpired, errorMessage);
        
        // Fire LoginFailed audit event
        LoginAuditHelper.FireLoginFailed(_auditEventWorker, LoginErrorCode.PkceChallengeExpired.ToString(), errorMessage);

        return TransitionToLoggedOutOrSwitch(AuthTransitionReason.LoginTimedOut);
    }

    /// <summary>
    ///     Handles RefreshToken message.
    /// </summary>
    private State<AuthState, AuthFsmStateData> HandleRefreshToken()
    {
        // Sender is captured for the reply that is sent later from TokenRefreshComplete.
        var originalSender = Sender;
        var session = StateData.RequireSession(nameof(RefreshToken));

        // If there is already refresh going on then no need to start another refresh
        var ongoingRefresh = StateData.OngoingRefresh;

        // A refresh already running for the same user is shared. The existing task is piped again
        // with this caller as sender, so each caller gets its own reply from one request.
        if (ongoingRefresh is not null && ongoingRefresh.UserId == session.UserId)
        {
            _logger.Debug("Refresh already in progress for user {0}, reusing existing task", session.UserId);
            ongoingRefresh.Task.PipeTo(Self,
                originalSender,
                result => new AuthManagerInternalMessages.TokenRefreshComplete(result, session, originalSender));
            return Stay();
        }

        _logger.Info("Starting new token refresh for user: {0}", session.UserId);

        // Start a new token refresh
        var refreshTask = _sessionManager.RefreshTokensAsync(session.UserId, _crudDbActorRef);

        // The task is recorded so a later RefreshToken or RefreshUserInfo for the same user can
        // reuse it; TokenRefreshComplete clears it.
        var newData = StateData.WithOngoingRefresh(new OngoingRefresh(refreshTask, session.UserId));

        refreshTask
            .PipeTo(Self,
                originalSender,
                result => new AuthManagerInternalMessages.TokenRefreshComplete(result, session, originalSender));

        return Stay().Using(newData);
    }

    /// <summary>
    ///     Handles RefreshUserInfo message.
    /// </summary>
    private State<AuthState, AuthFsmStateData> HandleRefreshUserInfo()
    {
        var originalSender = Sender;
        var session = StateData.RequireSession(nameof(RefreshUserInfo));

        _logger.Info("Starting new user info refresh for user: {0}", session.UserId);

        // A running refresh task for the user is reused when GetOngoingRefreshForUser returns one;
        // otherwise the session manager fetches user info.
        var infoTask = StateData.GetOngoingRefreshForUser()?.Task
                       ?? _sessionManager.GetUserInfo(session);

        // Records the in-flight user-info task for the session's user; UserInfoRefreshComplete
        // clears it.
        var newData = StateData.WithOngoingUserInfoRefresh(new OngoingUserInfoRefresh(infoTask, session.UserId));
        // Both success and failure are mapped to UserInfoRefreshComplete, so a faulted task still
        // produces a reply to the caller.
        infoTask
            .PipeTo(Self,
                originalSender,
                userInfo => new AuthManagerInternalMessages.UserInfoRefreshComplete(session.UserId, userInfo, null,
                    originalSender),
                exception => new AuthManagerInternalMessages.UserInfoRefreshComplete(session.UserId, null, exception,
                    originalSender));

        return Stay().Using(newData);
    }

    /// <summary>
    ///     Handles TokenRefreshComplete message.
    /// </summary>
    private State<AuthState, AuthFsmStateData> HandleTokenRefreshComplete(
        AuthManagerInternalMessages.TokenRefreshComplete complete)
    {
        var userId = complete.Session.UserId;
        var currentUserId = StateData.CurrentSession?.UserId;
        // A result for a user who is no longer current, for example after a workspace switch, is
        // dropped apart from clearing the ongoing refresh.
        if (currentUserId != userId)
        {
            _logger.Debug("TokenRefreshComplete for user {0} ignored - current user is {1}", userId,
                currentUserId ?? "(none)");
            return Stay().Using(StateData.WithOngoingRefresh(null));
        }

        var result = complete.Result;
        var session = complete.Session;
        if (result.ErrorCode == TokenRefreshErrorCode.NoError)
        {
            // On success the parent learns the new token first. Then the session and state data
            // are updated and the requester gets its reply.
            Context.Parent.Tell(new AccessTokenRefreshed(result.Tokens.AccessToken, result.Tokens.AccessTokenExpiresAt));
            // Update session with new tokens
            var updatedSession = session.WithToken(result.Tokens);
            // Update state
            var newData = StateData.WithOngoingRefresh(null).WithSession(updatedSession);

            complete.OriginalSender.Tell(new RefreshTokenResponse(true, result.Tokens.AccessToken,
                result.Tokens.AccessTokenExpiresAt));

            return Stay().Using(newData);
        }

        _logger.Error(result.Exception, "Token refresh failed for user {0} with error code {1}",
            session.UserId, result.ErrorCode);

        // The requester always hears of a failure. Only session-expiry codes then tear the session
        // down; other errors keep the session and just clear the ongoing refresh.
        complete.OriginalSender.Tell(new RefreshTokenResponse(false, null, null, result.ErrorCode, "Token refresh failed."));

        if (IsSessionExpired(result.ErrorCode))
            return HandleSessionExpired(session.UserId);

        var errorState = StateData.WithOngoingRefresh(null);
        return Stay().Using(errorState);
    }

    /// <summary>
    ///     Handles UserInfoRefreshComplete message.
    /// </summary>
    private State<AuthState, AuthFsmStateData> HandleUserInfoRefreshComplete(
        AuthManagerInternalMessages.UserInfoRefreshComplete complete)
    {
        // A current session is required even on the error paths, because the stale-result check
        // compares against it.
        var currentSession = StateData.RequireSession("RefreshUserInfoResponse");
        // Guard against stale completions after a workspace switch/user change.
        if (currentSession.UserId != complete.UserId)
        {
            _logger.Warning("UserInfoRefreshComplete for user {0} ignored - current user is {1}", complete.UserId,
                currentSession.UserId);
            // A stale result is still answered, as a failure, so the caller is not left waiting.
            complete.OriginalSender.Tell(new RefreshUserInfoResponse(false, null,
                new InvalidOperationException("User changed in between of refresh")));
            return Stay().Using(StateData.WithOngoingUserInfoRefresh(StateData.GetOngoingRefreshForUser()));
        }

        // A faulted task and an empty user both give a failure reply and clear the ongoing
        // user-info refresh.
        if (complete.Exception is not null || complete.User is null)
        {
            complete.OriginalSender.Tell(new RefreshUserInfoResponse(false, null,
                complete.Exception ?? new InvalidOperationException("User info refresh returned no user.")));
            return Stay().Using(StateData.WithOngoingUserInfoRefresh(null));
        }

        var user = complete.User;

        // If user info is same then don't do anything
        if (string.Equals(user.RawProfile, currentSession.UserInfo.RawProfile, StringComparison.Ordinal))
        {
            // Profiles are compared by their raw text with ordinal comparison. An identical
            // profile is answered as success without persisting or notifying.
            _logger.Info("User info refresh completed for user {0} - no changes detected", user.UserId);
            complete.OriginalSender.Tell(new RefreshUserInfoResponse(true, user, null));
            return Stay().Using(StateData.WithOngoingUserInfoRefresh(null));
        }

        // A changed profile replaces the user data and is persisted without awaiting. It is
        // announced to the parent as UserInfoUpdated before the requester gets the new user.
        var newStateData = StateData.WithUserData(user).WithOngoingUserInfoRefresh(null);
        _sessionManager.PersistUserInfoAsync(_crudDbActorRef, newStateData.RequireSession("PersistUserInfo"));
        Context.Parent.Tell(new UserInfoUpdated(user, DateTimeOffset.UtcNow));
        complete.OriginalSender.Tell(new RefreshUserInfoResponse(true, user, null));

        return Stay().Using(newStateData);
    }

    /// <summary>
    ///     Checks if an error code indicates session expiration.
    /// </summary>
    private static bool IsSessionExpired(TokenRefreshErrorCode errorCode)
    {
        // Startup token acquisition and runtime refreshes share this classification, so both treat
        // the same error codes as an expired session.
        return TokenRefreshErrorCodeHelper.IsSessionExpired(errorCode);
    }

    /// <summary>
    ///     Handles session expired - transitions to SessionExpired state.
    /// </summary>
    private State<AuthState, AuthFsmStateData> HandleSessionExpired(string userId)
    {
        _logger.Warning("Session expired - initiating logout for cleanup");
        // Get the session that expired
        var sessionToRevert = StateData.ActiveSessions.GetValueOrDefault(userId)
            ?? StateData.RequireSession("SessionExpired");
        // Move this session from active to inactive
        var updatedStateData = StateData.WithSession(sessionToRevert.InactiveSession(),
            AuthTransitionReason.StartLoginAfterSessionExpired);

        // The expired user's session is looked up by id, falling back to the current session, and
        // stored as inactive. Clearing its stored data runs asynchronously.
        _sessionManager.ClearSessionAsync(_crudDbActorRef, userId)
            .PipeTo(Self,
                success: () => new AuthManagerInternalMessages.LogoutComplete(null)
            );

        // SessionExpired then accepts only StartLogin, CancelLogin and status queries.
        return GoTo(AuthState.SessionExpired).Using(updatedStateData);
    }

    /// <summary>
    ///     Handles StartLogout message.
    /// </summary>
    private State<AuthState, AuthFsmStateData> HandleStartLogout()
    {
        _logger.Info("Starting logout");

        // The ApiRequestedLogout reason set here is what the pre-logout hooks receive and what the
        // LoggedOut audit event reports.
        var originalSender = Sender;
        var updatedStateData = StateData.WithTransitionContext(
            AuthTransitionContext.Create(AuthTransitionReason.ApiRequestedLogout));
        // The logout task's result is an exception or null. It becomes LogoutComplete, with the
        // requester kept as sender.
        _sessionManager.LogoutAsync(_crudDbActorRef)
            .PipeTo(Self,
                originalSender,
                success: ex => new AuthManagerInternalMessages.LogoutComplete(ex)
            );

        // Move to LoggingOut while logout flow runs.
        return GoTo(AuthState.LoggingOut).Using(updatedStateData);
    }

    /// <summary>
    ///     Handles RemoveWorkspace message.
    /// </summary>
    private State<AuthState, AuthFsmStateData> HandleRemoveWorkspace(RemoveWorkspace message)
    {
        // GetSession looks the user up among the sessions. An unknown user is answered with a
        // failure, and the state stays LoggedIn.
        var sessionToRemove = StateData!.GetSession(message.UserId);
        var originalSender = Sender;
        if (sessionToRemove is null)
        {
            var sessionNotFoundException = new InvalidOperationException(
                $"Session to remove not found for user {message.UserId}");
            _logger.Warning(sessionNotFoundException, "Session not found");
            Sender.Tell(new RemoveWorkspaceResponse(false, sessionNotFoundException));
            return Stay();
        }

        _logger.Warning("Removing workspace for user {0}", sessionToRemove.UserId);
        // The session is removed from the state data before its stored data is cleared, and the
        // FSM waits in SwitchingWorkspace for SessionRemoved.
        var stateData = StateData.WithRemovedSession(sessionToRemove.UserId,
            AuthTransitionReason.WorkspaceRemovedRequested);

        // Piping with the requester as sender is what lets HandleSessionRemoved reply through
        // Sender.
        _sessionManager.ClearSessionAsync(_crudDbActorRef, sessionToRemove.UserId)
            .PipeTo(Self,
                originalSender,
                success: () => new AuthManagerInternalMessages.SessionRemoved(sessionToRemove)
            );
        return GoTo(AuthState.SwitchingWorkspace).Using(stateData);
    }

    private State<AuthState, AuthFsmStateData> HandleSessionRemoved(
        AuthManagerInternalMessages.SessionRemoved message)
    {
        _logger.Info("Session removed for user {0}", message.Session.UserId);
        Sender.Tell(new RemoveWorkspaceResponse(true, null));
        // If another workspace was removed, the current session is kept. Otherwise the FSM
        // switches to a remaining session or logs out.
        return TransitionToLoggedOutOrSwitch(AuthTransitionReason.WorkspaceRemovedSuccessfully);
    }

    private State<AuthState, AuthFsmStateData> HandleLogoutCompleteWithHooks(
        AuthManagerInternalMessages.LogoutComplete complete)
    {
        if (complete.Exception is not null)
        {
            _logger.Warning(complete.Exception, "Logout failed, reverting to a valid session");
            // A failed logout is reported to the requester, and the FSM returns to LoggedIn with
            // its session data intact.
            Sender.Tell(new StartLogoutResponse(false, complete.Exception.Message));
            // Return to original user session
            return GoTo(AuthState.LoggedIn).Using(StateData.WithTransitionContext(
                AuthTransitionContext.Create(AuthTransitionReason.LogoutFailed)));
        }

        // Execute pre-logout hooks after successful logout
        Self.Tell(new AuthManagerInternalMessages.ExecuteHooks(AuthHookType.PreLogout), Sender);
        // Hooks run only after a successful logout. They start as a separate ExecuteHooks message
        // sent with the requester as sender, so the chain keeps the reply address.
        return Stay();
    }

    private State<AuthState, AuthFsmStateData> HandleExecutePreLogoutHooks(
        AuthManagerInternalMessages.ExecuteHooks message)
    {
        _logger.Info("Executing {0} hooks", message.HookType);

        // Hooks receive the transition context, which still holds the logout reason set by
        // HandleStartLogout.
        var hookContext = new AuthHookContext
        {
            TransitionContext = StateData.TransitionContext
        };

        // The hook result is piped back as HooksComplete, again with the requester as sender.
        _hookExecutor.ExecuteHooksAsync(message.HookType, hookContext)
            .PipeTo(Self, Sender,
                success: result => new AuthManagerInternalMessages.HooksComplete(result));
        return Stay();
    }

    private State<AuthState, AuthFsmStateData> HandlePreLogoutHooksComplete()
    {
        // Tell the original sender logout succeeded
        _logger.Info("PreLogout Hook Completed");
        // The requester hears of success only after the hooks finish. The data is then reset to
        // Empty, discarding all sessions held in memory.
        Sender.Tell(new StartLogoutResponse(true));

        // Fire LoggedOut audit event
        LoginAuditHelper.FireEvent(_auditEventWorker, LoginAuditEventHelper.CreateLoggedOutEvent(StateData.TransitionContext.Reason.ToString()));
        // Transition to LoggedOut
        var transitionContext = AuthTransitionContext.Create(AuthTransitionReason.LogoutCompleted);
        return GoTo(AuthState.LoggedOut).Using(AuthFsmStateData.Empty.WithTransitionContext(transitionContext));
    }

    private State<AuthState, AuthFsmStateData> TransitionToLoggedOutOrSwitch(
        AuthTransitionReason reason)
    {
        _logger.Info("Transitioning To Logout or switching to other account");
        // Works on the data returned by WithValidSessions. Its CurrentSession decides between
        // keeping that session, switching to another, and logging out.
        var newData = StateData.WithValidSessions();

        // If there is an active session that means this operation is not for active session
        if (newData.CurrentSession != null)
        {
            _logger.Info("Keeping the same session");
            return GoTo(AuthState.LoggedIn)
                .Using(newData.WithTransitionContext(
                    AuthTransitionContext.Create(reason)));
        }

        // If no active session then choose the next session by last access time
        var leastActiveSession = newData.GetNextSessionByLastAccessed();

        // With no candidate left, the FSM logs out with empty data that carries the reason.
        if (leastActiveSession == null)
        {
            _logger.Info("No other session found so moving to logged out state");
            // If no session is found then move on to logout state
            return GoTo(AuthState.LoggedOut).Using(AuthFsmStateData.Empty.WithTransitionContext(
                AuthTransitionContext.Create(reason)));
        }

        _logger.Info("Other active session(s) present - switching to user {0}", leastActiveSession.UserId);
        // There are other valid session so switch to using other account
        var switchedSession = leastActiveSession with
        {
            LastAccessedAt = DateTimeOffset.UtcNow,
            IsActive = true,
            WorkspaceVisitId = Guid.NewGuid().ToString()
        };

        // The chosen session gets a fresh access time, is marked active and gets a new
        // WorkspaceVisitId, then is persisted without awaiting, as in a user-requested switch.
        _sessionManager.PersistWorkspaceSwitchAsync(_crudDbActorRef, switchedSession);

        // Refresh access token before using it
        Self.Tell(new RefreshToken());
        // The RefreshToken sent above is processed after this GoTo, so it runs in LoggedIn for the
        // switched user.
        return GoTo(AuthState.LoggedIn).Using(newData.WithSession(switchedSession, reason));
    }

    private State<AuthState, AuthFsmStateData> HandleGetAuthStatus()
    {
        // Determine token and refresh token status
        var authStatusData = _sessionManager.BuildStateData(StateName, StateData);
        // Valid in every state. The reply carries the current state name and the state data as
        // shaped by the session manager.
        Sender.Tell(new GetAuthStatusResponse(StateName, authStatusData));

        // Return current state and state data unchanged
        return Stay();
    }

    #endregion

    #region State Change Notification

    /// <summary>
    ///     Notifies parent RuntimeAppActor of state changes.
    /// </summary>
    private void NotifyStateChange(AuthState previousState, AuthState currentState, AuthFsmStateData nextStateData,
        AuthFsmStateData previousStateData)
    {
        // Don't notify if state didn't change
        if (previousState == currentState)
            return;

        // Equal states are skipped, so a GoTo into the current state sends no parent notification.
        // The logged reason comes from the data being entered.
        _logger.Info("State transition reason: {0} (at {1})",
            nextStateData.TransitionContext.Reason,
            nextStateData.TransitionContext.Timestamp);

        // Both the entered and the left state are rendered by BuildStateData, the same view
        // GetAuthStatus returns, and both go to the parent in one AuthStateChanged.
        var stateData = _sessionManager.BuildStateData(currentState, nextStateData);
        var previousAuthStateData = _sessionManager.BuildStateData(previousState, previousStateData);
        // Send notification message to parent (RuntimeAppActor) - FIRE AND FORGET
        Context.Parent.Tell(
            new AuthStateChanged(previousState, currentState, DateTimeOffset.UtcNow, stateData, previousAuthStateData));
    }

    #endregion
}
