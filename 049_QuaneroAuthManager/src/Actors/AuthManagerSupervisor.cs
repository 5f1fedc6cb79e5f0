/*
 * Routes authentication-manager traffic through a parent actor with two modes, not initialized and
 * initialized. An InitializeAuthManager message creates three children (a worker, a pub/sub actor
 * and a status-change handler that is given the worker's reference) and switches to the
 * initialized mode. A DestroyAuthManager message stops and forgets them, then switches back. While
 * initialized, auth events are copied to both the pub/sub child and the status handler,
 * subscription traffic goes to pub/sub, and every other message goes to the worker.
 */
using Akka.Actor;
using Akka.Event;
using Akka.Routing;
using Quanero.AuthManager.Contracts.ActorMessages;
using Quanero.AuthManager.Contracts.Enums;
using Quanero.AuthManager.Contracts.Models;
using Quanero.Shareable.Actors;
using Quanero.Shareable.Actors.Abstract;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Contracts.Messages;

namespace Quanero.AuthManager.Actors;

public class AuthManagerSupervisor : QuaneroSupervisorReceiveActor
{
    private const string WorkerActorName = "AuthManagerWorker";
    private const string PubSubActorName = "AuthManagerPubSubActor";
    private const string AuthStatusChangeHandlerActorName = "AuthStatusChangeHandlerActor";

    /// <summary>
    /// These stay null until the first initialize and are reset to null by destroy; the ??= in
    /// HandleInitialize relies on that to decide whether a child must be created.
    /// </summary>
    private IActorRef? _authManagerWorkerActor;
    private IActorRef? _authManagerPubSubActor;
    private IActorRef? _authStatusChangeHandlerActor;

    private readonly ILoggingAdapter _logger = Context.GetLogger();

    public AuthManagerSupervisor(
        IActionActorWrapper actionActorWrapper) : base(actionActorWrapper)
    {
        // The actor starts in the not-initialized mode, so only initialize and status queries get
        // a response until initialize succeeds.
        BecomeNotInitialized();
    }

    #region State Management

    private void BecomeNotInitialized()
    {
        Become(() =>
        {
            Receive<InitializeAuthManager>(HandleInitialize);
            // Before initialization the status is answered here as Unknown, because no worker
            // exists yet to ask.
            Receive<GetAuthStatus>(_ => Sender.Tell(new GetAuthStatusResponse(AuthState.Unknown, DefaultStateData.Instance)));
            // Other messages are only logged and then dropped, not stashed, so a request sent
            // before initialize gets no reply.
            ReceiveAny(msg =>
            {
                _logger.Debug("NotInitialized - ignoring message: {0}", msg.GetType().Name);
            });
        });
    }

    private void BecomeInitialized()
    {
        Become(() =>
        {
            // A repeated initialize keeps the existing children because of ??= and just replies
            // true again.
            Receive<InitializeAuthManager>(msg => HandleInitialize(msg));
            // With ReceiveAsync the actor handles no other message until the awaited stops and the
            // reply have finished.
            ReceiveAsync<DestroyAuthManager>(async msg => await HandleDestroy(msg));
            Receive<AuthStateChanged>(HandleAuthStateChanged);
            Receive<AccessTokenRefreshed>(HandleAccessTokenRefreshed);
            // Published events and subscriptions go to the pub/sub child; every request goes to the worker.
            Receive<ForwardMessageBase>(msg => _authManagerPubSubActor?.Forward(msg));
            Receive<SubscribeMessage>(msg => _authManagerPubSubActor?.Forward(msg));
            Receive<UnSubscribeMessage>(msg => _authManagerPubSubActor?.Forward(msg));
            // This must stay last: handlers are matched in the order they are registered, so a
            // catch-all placed earlier would take the event and subscription messages meant for
            // the handlers above.
            ReceiveAny(msg => _authManagerWorkerActor?.Forward(msg));
        });
    }

    #endregion

    #region Message Handlers

    private void HandleInitialize(InitializeAuthManager message)
    {
        _logger.Info("Initializing AuthManagerSupervisor");

        _authManagerWorkerActor ??= CreateAuthManagerWorkerActor();
        _authManagerPubSubActor ??= CreatePubSubActor();
        // This must follow the worker's creation, because CreateAuthStatusChangeHandlerActor
        // passes the worker's reference and throws while it is null.
        _authStatusChangeHandlerActor ??= CreateAuthStatusChangeHandlerActor();

        BecomeInitialized();
        Sender.Tell(new InitializeAuthManagerResponse(true));
    }

    private async Task HandleDestroy(DestroyAuthManager message)
    {
        _logger.Info("Destroying AuthManagerSupervisor");

        // The handler holds the worker's reference, so it is stopped first, then the worker, then
        // pub/sub, each awaited in turn.
        await StopActor(_authStatusChangeHandlerActor);
        await StopActor(_authManagerWorkerActor);
        await StopActor(_authManagerPubSubActor);
        // Clearing the fields lets a later initialize create fresh children.
        _authStatusChangeHandlerActor = _authManagerWorkerActor = _authManagerPubSubActor = null;

        BecomeNotInitialized();
        Sender.Tell(new DestroyAuthManagerResponse());
    }

    private void HandleAuthStateChanged(AuthStateChanged message)
    {
        _logger.Debug("AuthStateChanged received: {PreviousState} -> {CurrentState}",
            message.PreviousState, message.CurrentState);

        // Forward keeps the original sender, so either child can reply to whoever raised the
        // event.
        _authManagerPubSubActor?.Forward(message);
        _authStatusChangeHandlerActor?.Forward(message);
    }

    private void HandleAccessTokenRefreshed(AccessTokenRefreshed message)
    {
        _authManagerPubSubActor?.Forward(message);
        _authStatusChangeHandlerActor?.Forward(message);
    }

    #endregion

    #region Actor Creation Methods

    private IActorRef CreateAuthManagerWorkerActor()
    {
        var props = ActionActorWrapper.CreateProps<AuthManagerWorkerActor>(
            Context.System);
        return CreateActor(Context, props, WorkerActorName);
    }

    private IActorRef CreatePubSubActor()
    {
        var props = ActionActorWrapper.CreateProps<PubSubActor>(
            Context.System);
        return CreateActor(Context, props, PubSubActorName);
    }

    private IActorRef CreateAuthStatusChangeHandlerActor()
    {
        // This guards the ordering rule in HandleInitialize: without a worker the handler would be
        // built with no target.
        if (_authManagerWorkerActor == null)
        {
            throw new InvalidOperationException("WorkerActor must be created before AuthStatusChangeHandlerActor");
        }

        var props = ActionActorWrapper.CreateProps<AuthStatusChangeHandlerActor>(
            Context.System,
            _authManagerWorkerActor);
        return CreateActor(Context, props, AuthStatusChangeHandlerActorName);
    }

    #endregion
}
