using Akka.Actor;

namespace Quanero.Shareable.Contracts.Messages;

/// <summary>
/// Base of every message a pub/sub actor relays; MessageType is the key subscribers registered under.
/// </summary>
public abstract record ForwardMessageBase(string MessageType);

/// <summary>
/// Relays a payload of any type under the given MessageType key.
/// </summary>
public record ForwardMessage<T>(string MessageType, T Message) : ForwardMessageBase(MessageType);

/// <summary>
/// Registers Subscriber for the messages published under MessageType.
/// </summary>
public record SubscribeMessage(string MessageType, IActorRef Subscriber);

/// <summary>
/// Removes Subscriber from the messages published under MessageType.
/// </summary>
public record UnSubscribeMessage(string MessageType, IActorRef Subscriber);
