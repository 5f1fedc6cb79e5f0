/*
 * Each override resolves its target actor from the registry at call time and sends fire-and-forget
 * messages with Tell, so no reply or completion reaches the handler. Most handlers message the
 * auth manager. Refreshing user info also messages the font vault, and a network status refresh
 * goes only to the offline state actor.
 */
using Akka.Actor;
using Microsoft.Extensions.Logging;
using Quanero.AuthManager.Contracts.ActorMessages;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.SignalActions.Handlers;
using ActorMessages_FontStorage = Quanero.FontStorage.Contracts.ActorMessages;
using ActorMessages_OfflineMode = Quanero.OfflineMode.Contracts.ActorMessages;

namespace Quanero.ConnectService.SignalActions;

/// <summary>
///     Handles signal actions by dispatching actor messages
///     to the appropriate service actors (AuthManager, FontStorage, etc.).
/// </summary>
public sealed class ConnectSignalActionHandler : SignalActionHandlerBase
{
    private readonly IActorDependencyResolver _actorDependencyResolver;

    public ConnectSignalActionHandler(
        IActorDependencyResolver actorDependencyResolver,
        ILogger<ConnectSignalActionHandler> logger)
        : base(logger)
    {
        _actorDependencyResolver = actorDependencyResolver;
    }

    protected override void HandleLogoutUser()
    {
        GetAuthManager().Tell(new StartLogout());
    }

    protected override void HandleRemoveUserWorkspace()
    {
        GetAuthManager().Tell(new RemoveWorkspace(null));
    }

    protected override void HandleRefreshToken()
    {
        GetAuthManager().Tell(new RefreshToken());
    }

    protected override void HandleRefreshUserInfo()
    {
        GetAuthManager().Tell(new RefreshUserInfo());
        // These are two independent Tells to different actors, so nothing orders the font cache
        // refresh against the user info refresh.
        GetFontVault().Tell(new ActorMessages_FontStorage.RefreshAllFontCaches());
    }

    protected override void HandleRefreshNetworkStatus()
    {
        GetOfflineStateActor().Tell(new ActorMessages_OfflineMode.RefreshNetworkStatus());
    }

    /// <summary>
    /// The actor is looked up on every call rather than cached in the constructor.
    /// </summary>
    private IActorRef GetAuthManager() =>
        _actorDependencyResolver.GetRequiredServiceActor(ActorRegistry.AuthManager);

    private IActorRef GetFontVault() =>
        _actorDependencyResolver.GetRequiredServiceActor(ActorRegistry.FontVault);

    private IActorRef GetOfflineStateActor() =>
        _actorDependencyResolver.GetRequiredServiceActor(ActorRegistry.OfflineState);
}
