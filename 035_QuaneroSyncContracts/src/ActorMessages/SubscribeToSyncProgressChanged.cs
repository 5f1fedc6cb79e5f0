/*
 * Subscribe and unsubscribe requests for sync progress, both passing nameof(SyncProgressChanged)
 * and the subscribing actor to their base.
 */
using Akka.Actor;
using Quanero.Shareable.Contracts.Messages;

namespace Quanero.Sync.Contracts.ActorMessages;

public record SubscribeToSyncProgressChanged(IActorRef Subscriber) : SubscribeMessage(
	nameof(SyncProgressChanged), Subscriber);

public record UnsubscribeFromSyncProgressChanged(IActorRef Subscriber) : UnSubscribeMessage(
	nameof(SyncProgressChanged), Subscriber);
