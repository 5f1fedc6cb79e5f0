/*
 * Asks the auth manager actor for the current auth status and turns a logged-in session's raw user
 * profile into a project management status. The ask is bounded by a five-second timeout linked to
 * the caller's token. Non-logged-in states, an unusable profile and failures all return the
 * mapper's disabled status instead of throwing. The only exception that reaches the caller is
 * cancellation of the caller's own token.
 */
using Akka.Actor;
using Microsoft.Extensions.Logging;
using Quanero.AuthManager.Contracts;
using Quanero.AuthManager.Contracts.ActorMessages;
using Quanero.AuthManager.Contracts.Enums;
using Quanero.AuthManager.Contracts.Models;
using Quanero.GraphQLClient.Contracts.Models;
using Quanero.PluginManagement.Helpers;
using Quanero.PluginManagement.Interfaces;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.PluginManagement.Services;

/// <summary>
/// Resolves project management status from the current auth session.
/// </summary>
public sealed class AuthProfileProjectManagementContextProvider : IProjectManagementContextProvider
{
    /// <summary>
    /// Limit on the wait for the auth actor's reply, applied on top of any cancellation the caller
    /// requests.
    /// </summary>
    private static readonly TimeSpan _authStatusTimeout = TimeSpan.FromSeconds(5);

    private readonly IActorDependencyResolver _actorDependencyResolver;
    private readonly IActionActorWrapper _actionActorWrapper;
    private readonly ILogger<AuthProfileProjectManagementContextProvider> _logger;

    /// <summary>
    /// Initializes a new instance of the <see cref="AuthProfileProjectManagementContextProvider"/> class.
    /// </summary>
    public AuthProfileProjectManagementContextProvider(
        IActorDependencyResolver actorDependencyResolver,
        IActionActorWrapper actionActorWrapper,
        ILogger<AuthProfileProjectManagementContextProvider> logger)
    {
        _actorDependencyResolver = actorDependencyResolver;
        _actionActorWrapper = actionActorWrapper;
        _logger = logger;
    }

    /// <inheritdoc />
    public async Task<ProjectManagementStatusResponse> GetProjectManagementStatusAsync(CancellationToken token = default)
    {
        try
        {
            IActorRef authActor = _actorDependencyResolver.GetRequiredServiceActor(ActorRegistry.AuthManagerActor);
            using CancellationTokenSource timeoutCts = CancellationTokenSource.CreateLinkedTokenSource(token);
            // The linked source fires when the caller's token cancels or five seconds pass,
            // whichever comes first, so a silent auth actor cannot stall the caller.
            timeoutCts.CancelAfter(_authStatusTimeout);

            GetAuthStatusResponse resp = await _actionActorWrapper.AskActor<GetAuthStatusResponse>(
                authActor,
                new GetAuthStatus(),
                timeoutCts.Token);

            // The pattern binds loggedIn only when the state data really is LoggedInStateData, so
            // a LoggedIn state with other data is still treated as disabled.
            if (resp.State != AuthState.LoggedIn || resp.StateData is not LoggedInStateData loggedIn)
            {
                _logger.LogWarning(
                    "[ProjectManagementContext] Auth state is {State} — returning disabled project management status",
                    resp.State);
                return ProjectManagementStatusMapper.CreateDisabled();
            }

            // Both a failed parse and a successful parse that yields null count as unusable.
            if (!ProjectManagementStatusMapper.TryParseRawProfile(loggedIn.User.RawProfile, out UserProfile? profile) || profile is null)
            {
                _logger.LogWarning("[ProjectManagementContext] Logged-in session has no usable RawProfile — returning disabled project management status");
                return ProjectManagementStatusMapper.CreateDisabled();
            }

            ProjectManagementStatusResponse status = ProjectManagementStatusMapper.FromUserProfile(profile);
            _logger.LogInformation(
                "[ProjectManagementContext] Resolved from auth profile: IsEnabled={IsEnabled}, ProfileId={ProfileId}, PermissionCount={PermissionCount}",
                status.IsEnabled,
                status.ProfileId ?? "(null)",
                status.PermissionIds?.Length ?? 0);
            return status;
        }
        catch (Exception ex) when (ex is not OperationCanceledException || !token.IsCancellationRequested)
        {
            _logger.LogWarning(ex, "[ProjectManagementContext] Failed to resolve project management status from auth profile");
            return ProjectManagementStatusMapper.CreateDisabled();
        }
    }
}
