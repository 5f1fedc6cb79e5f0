using Akka.Actor;
using Akka.Event;
using Microsoft.Extensions.Options;
using Microsoft.Extensions.DependencyInjection;
using Quanero.AuthManager.Contracts.Enums;
using Quanero.AuthManager.Contracts.Interfaces;
using Quanero.AuthManager.Contracts.ActorMessages;
using Quanero.AuthManager.Contracts.Models;
using Quanero.Analytics.Contracts.Interfaces;
using Quanero.Logger.Contracts;
using Quanero.ConnectService.Actors.Messages;
using static Quanero.ConnectService.Actors.Messages.ServiceMessages;
using Quanero.Shareable.Actors.Abstract;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Contracts.Enums;
using Quanero.InstalledFonts.Contracts.ActorMessages;
using Quanero.Sync.Contracts.ActorMessages;
using Quanero.NotificationService.Contracts.ActorMessages;
using Quanero.Audit.Contracts.Interfaces;
using Quanero.Audit.Contracts.Models;
using Quanero.ConnectService.Configuration.Options;
using Quanero.ConnectService.Helpers;
using Quanero.AuthManager.Helpers;
using Quanero.Database.Contracts.Models.Unified;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Quanero.ConnectService.Actors.Service
{
    /// <summary>
    /// Central orchestrator actor that handles authentication logic.
    /// Subscribes to AuthStateChanged and reacts based on new state and PrevStateData.
    /// </summary>
    public class LoginController : QuaneroSupervisorReceiveActor, IWithTimers
    {
        /// <summary>
        /// The same name is used to register the hook and to unregister it in PostStop.
        /// </summary>
        private const string PreLogoutFontCleanupHookName = "ConnectService.PreLogoutFontCleanup";
        /// <summary>
        /// There is a single timer key, so only one workspace-switch poll can be scheduled at any
        /// moment.
        /// </summary>
        private const string WorkspaceSwitchAnalyticsPollTimerKey = "LoginController.WorkspaceSwitchAnalyticsPoll";

        // Triple-Slash Dependency Reasoning:
        // _hookRegistry - Required to register pre-logout font cleanup hook
        // _analyticsContext - Required to clear analytics user context on logout
        // _logContext - Required to clear user context information on logout
        // _syncManager - Required to prepare, activate, deactivate, and stop sync during auth transitions
        private readonly IAuthHookRegistry _hookRegistry;
        private readonly IAnalyticsContextService _analyticsContext;
        private readonly ILogContext _logContext;
        private readonly IActorRef _syncManager;
        private readonly IActorRef _authManager;
        private readonly IActorRef _installedFontsSupervisor;
        private readonly IActorRef _notificationServiceSupervisor;
        private readonly IActorRef _analyticsActor;
        private readonly IActorRef _integrateFontVaultRef;
        private readonly TimeSpan _workspaceSwitchAnalyticsPollInterval;
        private readonly IAuditContextService _auditContextService;
        private WorkspaceSwitchAnalyticsPollContext? _activeSwitchContext;

        public ITimerScheduler Timers { get; set; } = default!;

        public LoginController(
            IActionActorWrapper actionActorWrapper,
            IServiceProvider serviceProvider) : base(actionActorWrapper)
        {
            _hookRegistry = serviceProvider.GetRequiredService<IAuthHookRegistry>();
            _analyticsContext = serviceProvider.GetRequiredService<IAnalyticsContextService>();
            _logContext = serviceProvider.GetRequiredService<ILogContext>();
            _auditContextService = serviceProvider.GetRequiredService<IAuditContextService>();
            var actorDependencyResolver = serviceProvider.GetRequiredService<IActorDependencyResolver>();
            _syncManager = actorDependencyResolver.GetRequiredServiceActor(ActorRegistry.SynchronizerClient);
            _authManager = actorDependencyResolver.GetRequiredServiceActor(ActorRegistry.AuthManager);
            _installedFontsSupervisor = actorDependencyResolver.GetRequiredServiceActor(ActorRegistry.InstalledFonts);
            _notificationServiceSupervisor = actorDependencyResolver.GetRequiredServiceActor(ActorRegistry.NotificationService);
            _analyticsActor = actorDependencyResolver.GetRequiredServiceActor(ActorRegistry.Analytics);
            var options = serviceProvider.GetRequiredService<IOptions<ConnectServiceConfigOptions>>().Value;
            // The config value is in milliseconds; for example, 500 gives a poll every half
            // second.
            _workspaceSwitchAnalyticsPollInterval = TimeSpan.FromMilliseconds(options.WorkspaceSwitchPollingPeriodInMilliseconds);
            // This is set once here. ClearContextPropertiesForUser leaves it in place, so it stays
            // on logs across sign-outs.
            _logContext.UserInstallationId = serviceProvider.GetRequiredService<IInstallationInfo>().UserInstallationId;
            var integrateFontVaultProps = actionActorWrapper.CreateProps<IntegrateFontVault>(Context.System);
            _integrateFontVaultRef = CreateActor(Context, integrateFontVaultProps, nameof(IntegrateFontVault), false);

            // AuthStateChanged only arrives after InitLoginController has subscribed this actor,
            // so initialization must be sent first.
            Receive<InitLoginController>(OnInitLoginController);
            ReceiveAsync<AuthStateChanged>(OnAuthStateChanged);
            ReceiveAsync<WorkspaceSwitchAnalyticsPollContext>(OnWorkspaceSwitchAnalyticsPollAsync);
        }

        /// <summary>
        /// Handles initialization of LoginController by subscribing to AuthManager state changes.
        /// Registers a pre-logout hook to execute font cleanup before session removal.
        /// </summary>
        private void OnInitLoginController(InitLoginController msg)
        {
            // The auth manager drops everything until it is initialised, the subscription included.
            _authManager.Tell(new InitializeAuthManager());
            // Subscribe to AuthManager to receive auth state change notifications
            _authManager.Tell(new SubscribeToAuthStateChanged(Self));

            // Register pre-logout hook that executes after dispose all actors and before session removal
            RegisterPreLogoutFontCleanupHook();

            _notificationServiceSupervisor.Tell(new Quanero.NotificationService.Contracts.ActorMessages.InitializeNotificationService());
            _installedFontsSupervisor.Tell(new Initialize());

            Logger.Info("LoginController initialized: subscribed to AuthStateChanged, registered PreLogout font cleanup hook, initialized NotificationService and InstalledFonts");

            // This always replies true once the messages are sent. It does not wait for
            // NotificationService or InstalledFonts to finish initializing.
            Sender.Tell(new InitLoginControllerResponse(true));
        }

        /// <summary>
        /// Handles authentication state transitions and coordinates downstream actors/services accordingly.
        /// </summary>
        /// <remarks>
        /// On entering <see cref="AuthState.LoggedIn"/>, this method sets the user context, prepares cleanup for the
        /// other active sessions, stops cleanup for the new session, starts synchronization, activates cleanup,
        /// starts polling for the switch-workspace result when the previous state was
        /// <see cref="AuthState.SwitchingWorkspace"/>, and integrates the font vault of the new session.
        ///
        /// On any other transition, it destroys the font vault cache of a previously logged-in session and cancels
        /// any pending switch analytics polling, firing the error analytics if polling was active.
        /// On entering <see cref="AuthState.PreparingWorkspaceSwitch"/>, it stops synchronization and schedules a
        /// delayed cleanup for the current session. Otherwise it stops synchronization, deactivates cleanup and,
        /// on entering <see cref="AuthState.LoggedOut"/>, clears the user context and performs a full font cleanup.
        /// </remarks>
        private async Task OnAuthStateChanged(AuthStateChanged notification)
        {
            Logger.Info("LoginController received AuthStateChanged: {0} -> {1}",
                notification.PreviousState, notification.CurrentState);

            // LoggedIn with a null CurrentSession falls through to the else branch. That branch
            // stops sync and deactivates cleanup instead of starting them.
            if (notification.CurrentState == AuthState.LoggedIn && notification.StateData.CurrentSession != null)
            {
                Logger.Info("Workflow {WorkflowName} starts at {Timestamp}", "ConnectService post-login", DateTime.UtcNow);
               
                var loggedInSession = notification.StateData.CurrentSession;
                var userInfoLog = loggedInSession.UserInfo;
                var newSessionGlobalUserId = userInfoLog.GlobalUserId;

                SetContextPropertiesForUser(loggedInSession);

                // Keys are compared ignoring case. A session whose key differs from the new user
                // id only in letter case counts as the current one and is not prepared for
                // cleanup.
                var previousSessionsExceptForCurrent = notification.StateData.ActiveSessions
                    .Where(x => !string.Equals(x.Key, newSessionGlobalUserId, StringComparison.OrdinalIgnoreCase));

                // Each prepare is awaited one at a time, so the sync manager has handled every
                // other session before StopCleanup and StartSync are sent. If an Ask throws, the
                // handler stops here and the later steps are skipped.
                foreach (var session in previousSessionsExceptForCurrent)
                {
                    var previousSessionSyncManagerMessage = new PrepareCleanup(session.Key, session.Value.UserInfo.CompanyName);
                    await _syncManager.Ask<PrepareCleanupResponse>(previousSessionSyncManagerMessage);
                }

                // This cancels any cleanup prepared for the user who just signed in, such as the
                // one scheduled on entering PreparingWorkspaceSwitch. It must happen before
                // StartSync so that user's fonts are not cleaned up while they sync.
                await _syncManager.Ask<StopCleanupResponse>(new StopCleanup(newSessionGlobalUserId));

                var syncManagerMessage = new StartSync(userInfoLog.GlobalUserId, userInfoLog.CompanyName);
                // The StartSync response is awaited only so the next steps follow in order; its
                // content is not used.
                var _ = await _syncManager.Ask<StartSyncResponse>(syncManagerMessage);

                var activateCleanupResponse = await _syncManager.Ask<ActivateCleanupResponse>(new ActivateCleanup(5));

                // Polling needs the session from before the switch. Without it, no switch
                // analytics are sent for this login.
                if (notification.PreviousState == AuthState.SwitchingWorkspace &&
                    notification.PrevStateData.CurrentSession != null)
                {
                    StartWorkspaceSwitchAnalyticsPolling(loggedInSession, notification.PrevStateData.CurrentSession);
                }

                // Tell, not Ask: vault integration runs after this handler returns. The log line
                // below therefore reports forwarding, not completion.
                _integrateFontVaultRef.Tell(new PrepareFontVaultIntegration(userInfoLog.GlobalUserId));

                Logger.Info("Workflow {WorkflowName} forwarded to the actor at {Timestamp}", "ConnectService post-login", DateTime.UtcNow);
            }
            else
            {
                // The vault cache is destroyed only when leaving LoggedIn with a known session.
                // Other transitions leave any cache alone.
                if (notification.PreviousState == AuthState.LoggedIn && notification.PrevStateData.CurrentSession != null)
                {
                    var userInfo = notification.PrevStateData.CurrentSession.UserInfo;
                    var prevSessionGlobalUserId = userInfo.GlobalUserId;

                    _integrateFontVaultRef.Tell(new DestroyFontVaultCache(prevSessionGlobalUserId));
                }

                // This runs on every transition that is not a LoggedIn with a session, including
                // the null-session case above. So a workspace switch that ends anywhere but
                // LoggedIn is reported as an error.
                CancelAndFireSwitchWorkspaceAnalyticsError(notification.StateData);

                if (notification.CurrentState == AuthState.PreparingWorkspaceSwitch && notification.StateData.CurrentSession != null)
                {
                    var userInfo = notification.StateData.CurrentSession.UserInfo;
                    // Full shutdown is always requested here. In the branch below it is requested
                    // only when leaving LoggedIn.
                    await _syncManager.Ask<StopSyncResponse>(new StopSync(true));
                    await _syncManager.Ask<PrepareCleanupResponse>(new PrepareCleanup(userInfo.GlobalUserId, userInfo.CompanyName));
                    // This argument differs from the 5 used after login. Fonts are kept here
                    // rather than removed with CleanupAllFonts, as happens on LoggedOut.
                    await _syncManager.Ask<ActivateCleanupResponse>(new ActivateCleanup(120));
                }
                else
                {
                    // StopSync's flag is true only when the previous state was LoggedIn.
                    var stopSyncResponse = await _syncManager.Ask<StopSyncResponse>(new StopSync(notification.PreviousState == AuthState.LoggedIn));
                    var deactivateCleanupResponse = await _syncManager.Ask<DeactivateCleanupResponse>(new DeactivateCleanup());

                    if (notification.CurrentState == AuthState.LoggedOut)
                    {
                        Logger.Info("Workflow {WorkflowName} starts at {Timestamp}", "ConnectService logout", DateTime.UtcNow);
                        // The user context is cleared before the full cleanup, so log entries
                        // written during the cleanup carry no user or customer id.
                        ClearContextPropertiesForUser();

                        var cleanupAllFontsResponse = await _syncManager.Ask<CleanupAllFontsResponse>(new CleanupAllFonts());

                        Logger.Info("Workflow {WorkflowName} completed at {Timestamp}", "ConnectService logout", DateTime.UtcNow); 
                    }

                    Logger.Info("LoginController AuthStateChanged Handled");
                }
            }
        }

        private async Task OnWorkspaceSwitchAnalyticsPollAsync(WorkspaceSwitchAnalyticsPollContext msg)
        {
            try
            {
                var isSettled = await WorkspaceSwitchAnalyticsPollingHelper
                    .TryPublishSettledSuccessAsync(_syncManager, _analyticsActor, msg)
                    .ConfigureAwait(false);

                if (isSettled)
                {
                    Logger.Info("[SwitchAnalytics] Workspace switch analytics published successfully");
                    // Cancelling also clears _activeSwitchContext. A later non-LoggedIn transition
                    // therefore won't fire an error for a switch that was already reported as a
                    // success.
                    CancelWorkspaceSwitchAnalyticsTimer();
                }
            }
            catch (Exception ex)
            {
                // Any failure stops polling for good and clears the context. No retry happens, and
                // no error analytics are sent for this switch later.
                CancelWorkspaceSwitchAnalyticsTimer();
                Logger.Warning(ex, "[SwitchAnalytics] Error publishing workspace switch analytics");
            }
        }

        /// <summary>
        /// Registers PreLogout hook used to cleanup fonts without waiting for session removal.
        /// </summary>
        private void RegisterPreLogoutFontCleanupHook()
        {
            var preLogoutHook = new AuthHook
            {
                Type = AuthHookType.PreLogout,
                Name = PreLogoutFontCleanupHookName,
                RegisteredBy = "ConnectService",
                ExecuteAsync = ExecutePreLogoutFontCleanupAsync
            };

            _hookRegistry.RegisterHook(preLogoutHook);
        }

        /// <summary>
        /// Executes a font cleanup process during the logout lifecycle by alerting relevant actors
        /// and handling failures robustly.
        /// </summary>
        internal async Task<AuthHookResult> ExecutePreLogoutFontCleanupAsync(object? _, CancellationToken cancellationToken)
        {
            // A token that is already cancelled gives a failure result rather than an exception,
            // and nothing is sent to the sync manager.
            if (cancellationToken.IsCancellationRequested)
            {
                return AuthHookResult.Failure(new OperationCanceledException(cancellationToken));
            }

            try
            {
                Logger.Info("Executing PreLogout Hook");
                var deactivateCleanupResponse = await _syncManager.Ask<DeactivateCleanupResponse>(new DeactivateCleanup(), cancellationToken);

                var cleanupAllFontsResponse = await _syncManager.Ask<CleanupAllFontsResponse>(new CleanupAllFonts(), cancellationToken);
                                
                // A null response counts as a failure. The failed count falls back to 0 when the
                // response or its path list is missing.
                if (cleanupAllFontsResponse == null || !cleanupAllFontsResponse.Success)
                {
                    var failedPathCount = cleanupAllFontsResponse?.FailedFontPaths?.Count ?? 0;

                    Logger.Warning(
                        "PreLogout font cleanup completed with failures. FailedPathsCount={Count}",
                        failedPathCount);

                    return AuthHookResult.Failure(
                        new InvalidOperationException(
                            $"CleanupAllFonts completed with {failedPathCount} failed path(s)."));
                }

                Logger.Info("PreLogout font cleanup hook executed successfully.");
                return AuthHookResult.SuccessResult();
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "PreLogout font cleanup hook failed.");
                return AuthHookResult.Failure(ex);
            }
        }



        #region Analytics

        /// <summary>
        /// Populates the analytics and audit context services with user information extracted from the logged-in session.
        /// Maps user details such as email, company, roles, tokens, and organization info for telemetry and observability.
        /// </summary>
        /// <param name="session">The securely authenticated session containing the user's profile and login metadata.</param>
        private void SetContextPropertiesForUser(LoggedInSession session)
        {
            var userInfoLog = session.UserInfo;
            _analyticsContext.SetUserContext(new Quanero.Analytics.Contracts.Models.AnalyticsUserContext
            {
                GlobalCustomerId = userInfoLog.GlobalCustomerId,
                GlobalUserId = userInfoLog.GlobalUserId,
                UserEmail = userInfoLog.Email,
                OrganizationName = userInfoLog.CompanyName,
                IsTrialUser = false,
                AssociatedOrganizationsCount = string.IsNullOrEmpty(userInfoLog.GlobalUserId) ? 0 : 1,
                UserRole = userInfoLog.RoleName ?? string.Empty,
                UniqueUserId = userInfoLog.UniqueUserId ?? string.Empty,
                OAuthId = userInfoLog.Auth0UserId,
                IsTrialCompany = userInfoLog.IsTrialCompany
            });

            _auditContextService.SetUserContext(new UserContext
            {
                GlobalUserId = userInfoLog.GlobalUserId,
                GlobalCustomerId = userInfoLog.GlobalCustomerId,
                Auth0UserId = userInfoLog.Auth0UserId,
                LoginSessionId = session.LoginSessionId,
                WorkspaceVisitId = session.WorkspaceVisitId
            });

            // These ids are set to null again in ClearContextPropertiesForUser, which runs only on
            // entering LoggedOut.
            _logContext.UserId = userInfoLog.GlobalUserId;
            _logContext.CustomerId = userInfoLog.GlobalCustomerId;


        }

        private void ClearContextPropertiesForUser()
        {
            _analyticsContext.ClearUserContext();
            _auditContextService.ClearUserContext();
            _logContext.UserId = null;
            _logContext.CustomerId = null;
        }

        /// <summary>
        /// Builds the poll context once per workspace switch and schedules the recurring
        /// settled-check tick on the LoginController's timer.
        /// </summary>
        private void StartWorkspaceSwitchAnalyticsPolling(
            LoggedInSession currentSession,
            LoggedInSession prevSession)
        {
            // Only one switch poll may run at a time. Starting a new one drops the previous
            // context without firing its error analytics.
            CancelWorkspaceSwitchAnalyticsTimer();

            var pollContext = WorkspaceSwitchAnalyticsPollingHelper.CreatePollContext(currentSession, prevSession);
            _activeSwitchContext = pollContext;
            // The poll context itself is the tick message, so every tick carries the same context.
            // With a zero initial delay, the first settled-check runs at once. Starting under the
            // same key replaces any earlier timer.
            Timers?.StartPeriodicTimer(
                key: WorkspaceSwitchAnalyticsPollTimerKey,
                msg: pollContext,
                initialDelay: TimeSpan.Zero,
                interval: _workspaceSwitchAnalyticsPollInterval);
        }

        /// <summary>
        /// Cancels the recurring workspace-switch analytics settled-poll timer without firing
        /// any analytics. Used by the success path in <see cref="OnWorkspaceSwitchAnalyticsPollAsync"/>
        /// after the helper has confirmed settled-success and published the analytics event itself.
        /// </summary>
        private void CancelWorkspaceSwitchAnalyticsTimer()
        {
            _activeSwitchContext = null;
            Timers?.Cancel(WorkspaceSwitchAnalyticsPollTimerKey);
        }

        /// <summary>
        /// Cancels the recurring workspace-switch analytics settled-poll timer AND, when polling was
        /// active, fires the switch-workspace analytics with an error page built from the given state data.
        /// Used by <see cref="OnAuthStateChanged"/> for every transition other than entering LoggedIn.
        /// Does NOT fire for the SwitchingWorkspace -&gt; LoggedIn success path, which is driven by
        /// the recurring poll instead. Clears the cached poll context in all cases.
        /// </summary>
        private void CancelAndFireSwitchWorkspaceAnalyticsError(IAuthStateData authStateData)
        {
            // Read the context before cancelling, because CancelWorkspaceSwitchAnalyticsTimer sets
            // _activeSwitchContext to null. Reading it afterwards would always give null, and the
            // error analytics would never fire.
            var pollContext = _activeSwitchContext;
            CancelWorkspaceSwitchAnalyticsTimer();

            if (pollContext != null)
            {
                var errorPage = WorkspaceSwitchAnalyticsPollingHelper.CreateSwitchWorkspacePageError(authStateData);

                Logger.Info("[SwitchAnalytics] Firing switch workspace analytics error: {ErrorCode} - {ErrorMessage}", errorPage.ErrorCode, errorPage.ErrorMessage);
                WorkspaceSwitchAnalyticsHelper.FireError(_analyticsActor, errorPage, pollContext.SwitchInitiatedAt);
            }
        }

        protected override void PostStop()
        {
            CancelWorkspaceSwitchAnalyticsTimer();
            // This removes the hook by its constant name, so the registry does not keep calling
            // into an actor that has stopped.
            _hookRegistry.UnregisterHook(PreLogoutFontCleanupHookName);
            base.PostStop();
        }
        #endregion
    }
}
