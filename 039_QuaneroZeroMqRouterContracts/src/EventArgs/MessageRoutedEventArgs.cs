namespace Quanero.ZeroMqRouter;

/// <summary>
/// Raised by the router for each message it routes; EventData is the protobuf payload frame.
/// </summary>
public class MessageRoutedEventArgs : EventArgs
{
    public string SenderId { get; init; } = string.Empty;

    public string TargetId { get; init; } = string.Empty;

    public string EventType { get; init; } = string.Empty;

    public byte[] EventData { get; init; } = [];

    public string CorrelationId { get; init; } = string.Empty;

    public DateTime Timestamp { get; init; }
}
