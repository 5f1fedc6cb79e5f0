/*
 * Keeps a registry from message-type string to subscriber actors and sends each ForwardMessageBase
 * to every subscriber registered under its MessageType. Keys use the default comparer, so they are
 * case-sensitive. A key's list is created on first subscribe and stays in the dictionary even
 * after it empties.
 */
using Akka.Actor;
using Quanero.Shareable.Actors.Abstract;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Contracts.Messages;

namespace Quanero.Shareable.Actors;

public class PubSubActor : QuaneroSupervisorReceiveActor
{
    private readonly Dictionary<string, List<IActorRef>> _subscribers;
    
    public PubSubActor(IActionActorWrapper actionActorWrapper) : base(actionActorWrapper)
    {
        _subscribers = new Dictionary<string, List<IActorRef>>();
        
        HandleSubscribeMessages();
    }

    protected void HandleSubscribeMessages()
    {
        Receive<SubscribeMessage>(subscribe =>
        {
            if (!_subscribers.TryGetValue(subscribe.MessageType, out var subscribers))
            {
                subscribers = new List<IActorRef>();
                _subscribers[subscribe.MessageType] = subscribers;
            }

            // Nothing checks for duplicates. A ref subscribed twice receives each message twice,
            // and one unsubscribe removes only one copy.
            subscribers.Add(subscribe.Subscriber);
        });
        Receive<UnSubscribeMessage>(unsubscribe =>
        {
            if (_subscribers.TryGetValue(unsubscribe.MessageType, out var subscribers))
            {
                subscribers.Remove(unsubscribe.Subscriber);
            }
        });
        Receive<ForwardMessageBase>(message =>
        {
            if (_subscribers.TryGetValue(message.MessageType, out var subscribers))
            {
                foreach (var subscriber in subscribers)
                {
                    // Sent from inside the actor, so subscribers see this actor as the sender.
                    subscriber.Tell(message);
                }
            }
        });
    }
}
