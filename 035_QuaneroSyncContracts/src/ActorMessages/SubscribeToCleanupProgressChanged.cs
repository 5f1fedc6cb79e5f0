/*
 * Subscribe and unsubscribe requests for cleanup progress, both passing
 * nameof(CleanupProgressChanged) and the subscribing actor to their base.
 */
using Akka.Actor;
using Quanero.Shareable.Contracts.Messages;

namespace Quanero.Sync.Contracts.ActorMessages;

public record SubscribeToCleanupProgressChanged(IActorRef Subscriber) : SubscribeMessage(
	nameof(CleanupProgressChanged), Subscriber);

public record UnsubscribeFromCleanupProgressChanged(IActorRef Subscriber) : UnSubscribeMessage(
	nameof(CleanupProgressChanged), Subscriber);
