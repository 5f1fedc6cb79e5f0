/*
 * Font-change event record, carrying one Data string instead of bundle and app names, plus
 * subscribe and unsubscribe requests sharing the key "FontChangeNotification".
 */
using Akka.Actor;
using Quanero.Shareable.Contracts.Messages;

namespace Quanero.NotificationService.Contracts.ActorMessages;

/// <summary>
/// Sent when a font change notification is received
/// </summary>
public record FontChangeNotification(string Id, string Data) : ForwardMessageBase("FontChangeNotification");

/// <summary>
/// Sealed, unlike the event record above.
/// </summary>
public sealed record SubscribeToFontChangeNotification(IActorRef Subscriber) : SubscribeMessage("FontChangeNotification", Subscriber);

public sealed record UnsubscribeFromFontChangeNotification(IActorRef Subscriber) : UnSubscribeMessage("FontChangeNotification", Subscriber);
