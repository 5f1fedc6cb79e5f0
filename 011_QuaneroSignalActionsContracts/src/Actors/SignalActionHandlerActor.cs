using Akka.Actor;
using Akka.Event;
using Quanero.HttpClient.Contracts.DataModel;
using Quanero.HttpClient.Contracts.Interfaces;
using Quanero.Pubnub.Contracts.ActorMessages;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.SignalActions.Contracts.Enums;
using Quanero.SignalActions.Contracts.Interfaces;

namespace Quanero.SignalActions.Actors;

/// <summary>
/// Listens to every PubNub message and every HTTP response, resolves the signal actions they carry
/// and hands each action to the signal action handler.
/// </summary>
public class SignalActionHandlerActor : ReceiveActor
{
    /// <summary>
    /// Private, so only this actor's own event handler can post it.
    /// </summary>
    private sealed record HttpResponseSignal(HttpResponseWrapper<HttpContent> Response);

    private readonly ILoggingAdapter _logger = Context.GetLogger();
    private readonly ISignalActionResolver _resolver;
    private readonly ISignalActionHandler _handler;
    private readonly IHttpResponseObserver _httpResponseObserver;
    private readonly IActorRef _pubnubSupervisor;
    private readonly IActorRef _self;

    public SignalActionHandlerActor(
        ISignalActionResolver resolver,
        ISignalActionHandler handler,
        IHttpResponseObserver httpResponseObserver,
        IActorDependencyResolver actorDependencyResolver)
    {
        _resolver = resolver;
        _handler = handler;
        _httpResponseObserver = httpResponseObserver;
        _pubnubSupervisor = actorDependencyResolver.GetRequiredServiceActor(ActorRegistry.PubnubSupervisor);
        // Self may only be read on the actor's thread. It is captured here for OnHttpResponse,
        // which runs on other threads.
        _self = Self;

        Receive<PubNubMessageReceived>(message => Handle(_resolver.ResolveFromPubnub(message.Message), "PubNub"));
        Receive<HttpResponseSignal>(message => Handle(_resolver.ResolveFromHttp(message.Response), "HTTP"));
    }

    protected override void PreStart()
    {
        base.PreStart();
        // Akka's default restart calls PostStop and then PreStart, so the subscription and the
        // event handler stay paired across restarts.
        _pubnubSupervisor.Tell(new SubscribeToAllMessages(Self));
        _httpResponseObserver.OnHttpResponse += OnHttpResponse;
    }

    protected override void PostStop()
    {
        // The handler is detached first so no further responses are posted to a stopping actor.
        _httpResponseObserver.OnHttpResponse -= OnHttpResponse;
        _pubnubSupervisor.Tell(new UnsubscribeFromAllMessages(Self));
        base.PostStop();
    }

    /// <summary>
    /// Raised on the HTTP caller's thread, so the response is handed to the mailbox.
    /// </summary>
    private void OnHttpResponse(HttpResponseWrapper<HttpContent> response) =>
        _self.Tell(new HttpResponseSignal(response));

    private void Handle(IReadOnlyList<SignalAction> actions, string source)
    {
        foreach (var action in actions)
        {
            _logger.Info("Signal action {0} resolved from {1}", action, source);
            // A failing action is logged and the rest still run. The actor does not crash.
            try
            {
                _handler.Handle(action);
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Signal action {0} failed", action);
            }
        }
    }
}
