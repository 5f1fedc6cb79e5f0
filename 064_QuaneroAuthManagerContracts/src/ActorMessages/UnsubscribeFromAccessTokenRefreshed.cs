/*
 * Unsubscription record that passes the string "AccessTokenRefreshed" and the subscriber actor to
 * UnSubscribeMessage.
 */
using Akka.Actor;
using Quanero.Shareable.Contracts.Messages;

namespace Quanero.AuthManager.Contracts.ActorMessages;

public sealed record UnsubscribeFromAccessTokenRefreshed(IActorRef Subscriber) : UnSubscribeMessage(nameof(AccessTokenRefreshed), Subscriber);
