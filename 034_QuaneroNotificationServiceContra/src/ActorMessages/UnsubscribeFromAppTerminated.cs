/*
 * Counterpart of SubscribeToAppTerminated, withdrawing an actor under the same "AppTerminated" key
 * string.
 */
using Akka.Actor;
using Quanero.Shareable.Contracts.Messages;

namespace Quanero.NotificationService.Contracts.ActorMessages;

public sealed record UnsubscribeFromAppTerminated(IActorRef Subscriber) : UnSubscribeMessage("AppTerminated", Subscriber);
