using Akka.Actor;
using Quanero.Shareable.Actors.Factories;
using Quanero.Shareable.Contracts.Messages;

namespace Quanero.Shareable.Wrappers.Factories;

/// <summary>
/// Builds the pub/sub messages: subscribe and unsubscribe keyed by message type, and forwards that
/// carry a payload under that key.
/// </summary>
public class ActorMessageFactory : IActorMessageFactory
{
    public SubscribeMessage CreateSubscribeMessage(string messageType, IActorRef subscriber)
        => new(messageType, subscriber);

    public UnSubscribeMessage CreateUnsubscribeMessage(string messageType, IActorRef subscriber)
        => new(messageType, subscriber);

    public ForwardMessage<T> CreateForwardMessage<T>(string messageType, T content)
        => new(messageType, content);
}
