/*
 * Withdraws an actor under the same "DealerStatus" key that SubscribeToDealerConnectStatusChange
 * uses.
 */
using Akka.Actor;
using Quanero.Shareable.Contracts.Messages;

namespace Quanero.ZeroMqRouter.Contracts.ActorMessages;

public record UnsubscribeFromDealerConnectStatusChange(IActorRef Subscriber) :
    UnSubscribeMessage("DealerStatus", Subscriber);
