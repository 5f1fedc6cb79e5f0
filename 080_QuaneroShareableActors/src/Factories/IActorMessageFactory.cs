/*
 * Builds subscribe and unsubscribe messages from a message type and subscriber actor, and forward
 * messages carrying typed content.
 */
using Akka.Actor;
using Quanero.Shareable.Contracts.Messages;

namespace Quanero.Shareable.Actors.Factories;

public interface IActorMessageFactory
{
    SubscribeMessage CreateSubscribeMessage(string messageType, IActorRef subscriber);
    UnSubscribeMessage CreateUnsubscribeMessage(string messageType, IActorRef subscriber);
    ForwardMessage<T> CreateForwardMessage<T>(string messageType, T content);
}
