/*
 * Registers an actor under "DealerStatus", the key that DealerConnectionChanged carries.
 */
using Akka.Actor;
using Quanero.Shareable.Contracts.Messages;

namespace Quanero.ZeroMqRouter.Contracts.ActorMessages;

public record SubscribeToDealerConnectStatusChange(IActorRef Subscriber) : SubscribeMessage("DealerStatus", Subscriber);
