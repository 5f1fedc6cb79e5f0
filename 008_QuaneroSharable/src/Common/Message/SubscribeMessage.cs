using Akka.Actor;

namespace Quanero.Sharable.Common.Message;

/// <summary>
/// Asks a router actor to hand on every message of MessageType to Subscriber.
/// </summary>
public class SubscribeMessage
{
    public SubscribeMessage(string messageType, IActorRef subscriber)
    {
        MessageType = messageType;
        Subscriber = subscriber;
    }

    public string MessageType { get; }
    public IActorRef Subscriber { get; }
}

/// <summary>
/// Withdraws a SubscribeMessage with the same type and subscriber.
/// </summary>
public class UnSubscribeMessage
{
    public UnSubscribeMessage(string messageType, IActorRef subscriber)
    {
        MessageType = messageType;
        Subscriber = subscriber;
    }

    public string MessageType { get; }
    public IActorRef Subscriber { get; }
}
