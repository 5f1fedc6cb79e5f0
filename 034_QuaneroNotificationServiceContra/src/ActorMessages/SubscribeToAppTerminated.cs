/*
 * Requests AppTerminated messages for an actor, under the same "AppTerminated" key the
 * AppTerminated record passes to its base.
 */
using Akka.Actor;
using Quanero.Shareable.Contracts.Messages;

namespace Quanero.NotificationService.Contracts.ActorMessages;

public sealed record SubscribeToAppTerminated(IActorRef Subscriber) : SubscribeMessage("AppTerminated", Subscriber);
