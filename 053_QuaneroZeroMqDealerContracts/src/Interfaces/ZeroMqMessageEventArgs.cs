namespace Quanero.ZeroMqDealer.Contracts.Interfaces;

/// <summary>
/// Event arguments for ZeroMQ message events
/// </summary>
public class ZeroMqMessageEventArgs(
    string sender,
    string eventType,
    string data,
    string correlationId) : EventArgs
{
    /// <summary>
    /// Gets the sender of the message
    /// </summary>
    public string Sender { get; } = sender;

    /// <summary>
    /// Gets the event type
    /// </summary>
    public string EventType { get; } = eventType;

    /// <summary>
    /// Gets the message data
    /// </summary>
    public string Data { get; } = data;

    /// <summary>
    /// Gets the correlation ID
    /// </summary>
    public string CorrelationId { get; } = correlationId;
}
