using Akka.Actor;

namespace Quanero.Shareable.Contracts.Messages.ExternalProcess;

/// <summary>
/// Subscribe to process status change events
/// Subscriber will receive ProcessStatusChanged messages when any managed process status changes
/// </summary>
/// <param name="Subscriber">Actor reference to receive status change notifications</param>
public record SubscribeToProcessStatusChangedEvent(IActorRef Subscriber)
    : SubscribeMessage("ProcessStatus", Subscriber);

/// <summary>
/// Unsubscribe from process status change events
/// </summary>
/// <param name="Subscriber">Actor reference to remove from subscribers list</param>
public record UnsubscribeFromProcessStatusChangedEvent(IActorRef Subscriber)
    : UnSubscribeMessage("ProcessStatus", Subscriber);
