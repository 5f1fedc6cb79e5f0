/*
 * Registers an actor as a subscriber under the same name string that BackgroundServiceStateChanged
 * passes to its base record.
 */
using Quanero.Shareable.Contracts.Messages;

namespace Quanero.ZeroMqRequestHandlers.Contracts.ActorMessages;

using Akka.Actor;

public sealed record SubscribeToBackgroundServiceStateChanged(
    IActorRef Subscriber) : SubscribeMessage("BackgroundServiceStateChanged", Subscriber);
