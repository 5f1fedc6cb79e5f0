using System.Collections.Generic;
using Akka.Actor;
using Quanero.Sharable.Common.Message;

namespace Quanero.Sharable.Common.Abstract;

/// <summary>
/// Receive actor that keeps subscribers per message type and hands each ForwardMessage it gets
/// (usually told to itself from a callback) on to the subscribers of that type. Actors that switch
/// behaviour call HandleSubscribeMessages in each behaviour to keep routing.
/// </summary>
public abstract class MessageRouterReceiveActor : QuaneroSupervisorReceiveActor
{
    private readonly Dictionary<string, HashSet<IActorRef>> subscribers = new();

    protected MessageRouterReceiveActor()
    {
        HandleSubscribeMessages();
    }

    protected void HandleSubscribeMessages()
    {
        Receive<SubscribeMessage>(HandleSubscribe);
        Receive<UnSubscribeMessage>(HandleUnSubscribe);
        Receive<ForwardMessageBase>(RouteMessage);
    }

    private void HandleSubscribe(SubscribeMessage message)
    {
        if (!subscribers.TryGetValue(message.MessageType, out var actors))
        {
            actors = new HashSet<IActorRef>();
            subscribers[message.MessageType] = actors;
        }
        actors.Add(message.Subscriber);
    }

    private void HandleUnSubscribe(UnSubscribeMessage message)
    {
        if (subscribers.TryGetValue(message.MessageType, out var actors))
        {
            actors.Remove(message.Subscriber);
        }
    }

    protected void RouteMessage(ForwardMessageBase message)
    {
        if (!subscribers.TryGetValue(message.MessageType, out var actors)) return;
        foreach (var actor in actors)
        {
            actor.Tell(message, Self);
        }
    }
}
