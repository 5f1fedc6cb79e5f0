/*
 * Unsubscribes the given actor by passing the fixed name "BackgroundServiceStateChanged" and the
 * subscriber to the UnSubscribeMessage base.
 */
using Akka.Actor;
using Quanero.Shareable.Contracts.Messages;

namespace Quanero.ZeroMqRequestHandlers.Contracts.ActorMessages;

public sealed record UnsubscribeFromBackgroundServiceStateChanged(IActorRef Subscriber) : UnSubscribeMessage("BackgroundServiceStateChanged", Subscriber);
