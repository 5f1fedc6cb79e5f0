using Quanero.ZeroMqDealer.Contracts.Interfaces;

namespace Quanero.ZeroMqDealer.Contracts.ActorMessages;

/// <summary>
/// Actor messages for ZeroMQ operations
/// </summary>
public static class ZeroMqMessages
{
    /// <summary>
    /// Start the ZeroMQ client with specified socket path and client ID
    /// </summary>
    public sealed record StartClient(
        string SocketPath,
        string ClientId);

    /// <summary>
    /// Stop the ZeroMQ client
    /// </summary>
    public sealed record StopClient;

    /// <summary>
    /// ZeroMQ client started successfully
    /// </summary>
    public sealed record ClientStarted(string SocketPath);

    /// <summary>
    /// ZeroMQ client failed to start
    /// </summary>
    public sealed record ClientFailed(string Error, Exception? Exception = null);

    /// <summary>
    /// ZeroMQ message received
    /// </summary>
    public sealed record ZeroMqMessageReceived(
        string SenderId,
        string EventType,
        string CorrelationId,
        string Data,
        DateTime ReceivedAt)
    {
        /// <summary>
        /// Create a message with current timestamp
        /// </summary>
        public ZeroMqMessageReceived(
            string senderId,
            string eventType,
            string correlationId,
            string data)
            : this(senderId, eventType, correlationId, data, DateTime.UtcNow) { }
    }

    /// <summary>
    /// Request message statistics
    /// </summary>
    public sealed record GetMessageStats;

    /// <summary>
    /// Message statistics response
    /// </summary>
    public sealed record MessageStats(
        int TotalMessagesProcessed,
        Dictionary<string, int> MessageCountByType);
}
