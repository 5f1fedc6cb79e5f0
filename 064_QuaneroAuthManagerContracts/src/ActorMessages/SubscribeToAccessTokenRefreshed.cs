/*
 * Subscription record that passes the string "AccessTokenRefreshed" and the subscriber actor to
 * SubscribeMessage.
 */
using Akka.Actor;
using Quanero.Shareable.Contracts.Messages;

namespace Quanero.AuthManager.Contracts.ActorMessages;

public sealed record SubscribeToAccessTokenRefreshed(IActorRef Subscriber) : SubscribeMessage(nameof(AccessTokenRefreshed), Subscriber);
