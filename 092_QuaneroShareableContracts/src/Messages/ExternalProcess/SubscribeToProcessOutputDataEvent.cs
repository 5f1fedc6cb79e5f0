using Akka.Actor;

namespace Quanero.Shareable.Contracts.Messages.ExternalProcess;

/// <summary>
/// Subscribe to process output data events
/// Subscriber will receive ProcessOutputDataReceived messages when any managed process produces output
/// </summary>
/// <param name="Subscriber">Actor reference to receive output data notifications</param>
public record SubscribeToProcessOutputDataEvent(IActorRef Subscriber)
    : SubscribeMessage("ProcessOutputDataReceived", Subscriber);

/// <summary>
/// Unsubscribe from process output data events
/// </summary>
/// <param name="Subscriber">Actor reference to remove from subscribers list</param>
public record UnsubscribeFromProcessOutputDataEvent(IActorRef Subscriber)
    : UnSubscribeMessage("ProcessOutputDataReceived", Subscriber);
