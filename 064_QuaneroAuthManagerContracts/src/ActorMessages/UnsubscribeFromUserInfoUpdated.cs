/*
 * Unsubscription record that passes the string "UserInfoUpdated" and the subscriber actor to
 * UnSubscribeMessage.
 */
using Akka.Actor;
using Quanero.Shareable.Contracts.Messages;

namespace Quanero.AuthManager.Contracts.ActorMessages;

public sealed record UnsubscribeFromUserInfoUpdated(IActorRef Subscriber) : UnSubscribeMessage(nameof(UserInfoUpdated), Subscriber);
