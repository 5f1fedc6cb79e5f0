using System;
using Akka.Actor;
using Quanero.Shareable.Contracts.Messages;

namespace Quanero.OfflineMode.Contracts.ActorMessages;

/// <summary>
/// Event message published when network online/offline status changes.
/// This event is published via the Akka.NET event stream to all subscribers.
/// </summary>
/// <param name="IsOnline">
/// Indicates the current network state.
/// True = Online, False = Offline.
/// </param>
/// <param name="PreviousStateModifiedAt">Last <c>OnlineStateModel.ModifiedAt</c> for the probe stream (timestamp of the last recorded HTTP observation).</param>
/// <param name="MonitorUrl">Configured network monitor URL.</param>
public record NetworkStatusChangedEvent(bool IsOnline, DateTimeOffset PreviousStateModifiedAt, string MonitorUrl) : ForwardMessageBase("NetworkStatusChangedEvent");

/// <summary>
/// Subscription message to subscribe to network status change events.
/// </summary>
/// <param name="Subscriber">The actor reference that needs to be added to subscription list.</param>
public sealed record SubscribeToNetworkStatusChangedEvent(IActorRef Subscriber) : SubscribeMessage("NetworkStatusChangedEvent", Subscriber);

/// <summary>
/// Unsubscription message to unsubscribe from network status change events.
/// </summary>
/// <param name="Subscriber">The actor reference that needs to be removed from the subscription list.</param>
public sealed record UnsubscribeFromNetworkStatusChangedEvent(IActorRef Subscriber) : UnSubscribeMessage("NetworkStatusChangedEvent", Subscriber);

/// <summary>
/// Command message requesting the current network online/offline status.
/// </summary>
public sealed record GetNetworkStatus;

/// <summary>
/// Command message requesting a refresh of the network status.
/// </summary>
public sealed record RefreshNetworkStatus;
