/*
 * Registers an actor under "RoutingErrorOccurred", the key that RoutingErrorOccurred carries.
 */
using Akka.Actor;
using Quanero.Shareable.Contracts.Messages;

namespace Quanero.ZeroMqRouter.Contracts.ActorMessages;

public record SubscribeToRoutingErrorChange(IActorRef Subscriber) : SubscribeMessage("RoutingErrorOccurred", Subscriber);
