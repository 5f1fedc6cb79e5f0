namespace Quanero.ZeroMqRouter;

/// <summary>
/// Raised by the router when receiving, routing or sending a message fails.
/// </summary>
public class RoutingErrorEventArgs : EventArgs
{
    public string Message { get; init; } = string.Empty;

    public Exception? Exception { get; init; }

    public RouterErrorCode ErrorCode { get; init; }

    public DateTime Timestamp { get; init; }
}
