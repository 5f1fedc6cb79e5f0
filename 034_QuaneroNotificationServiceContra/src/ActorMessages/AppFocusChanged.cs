/*
 * App-focus event record plus subscribe and unsubscribe requests, all three passing the literal
 * "AppFocusChanged" to their base records.
 */
using Akka.Actor;
using Quanero.Shareable.Contracts.Messages;

namespace Quanero.NotificationService.Contracts.ActorMessages;

/// <summary>
/// Sent when application focus changed notification is received
/// </summary>
public record AppFocusChanged(string Id, string BundleId, string AppName) : ForwardMessageBase("AppFocusChanged");

/// <summary>
/// Pairs the subscribing actor with that same key string.
/// </summary>
public sealed record SubscribeToAppFocusChanged(IActorRef Subscriber) : SubscribeMessage("AppFocusChanged", Subscriber);

public sealed record UnsubscribeFromAppFocusChanged(IActorRef Subscriber) : UnSubscribeMessage("AppFocusChanged", Subscriber);
