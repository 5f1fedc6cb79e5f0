/*
 * Launch-event record with matching subscribe and unsubscribe requests; each passes the literal
 * "AppLaunched" to its base record.
 */
using Akka.Actor;
using Quanero.Shareable.Contracts.Messages;

namespace Quanero.NotificationService.Contracts.ActorMessages;

/// <summary>
/// Sent when application launched notification is received
/// </summary>
public record AppLaunched(string Id, string BundleId, string AppName) : ForwardMessageBase("AppLaunched");

public sealed record SubscribeToAppLaunched(IActorRef Subscriber) : SubscribeMessage("AppLaunched", Subscriber);

/// <summary>
/// Removal request, using the same key as the subscribe request above.
/// </summary>
public sealed record UnsubscribeFromAppLaunched(IActorRef Subscriber) : UnSubscribeMessage("AppLaunched", Subscriber);
