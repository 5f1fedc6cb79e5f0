/*
 * Subscription record that passes the string "UserInfoUpdated" and the subscriber actor to
 * SubscribeMessage.
 */
using Akka.Actor;
using Quanero.Shareable.Contracts.Messages;

namespace Quanero.AuthManager.Contracts.ActorMessages;

public sealed record SubscribeToUserInfoUpdated(IActorRef Subscriber) : SubscribeMessage(nameof(UserInfoUpdated), Subscriber);
