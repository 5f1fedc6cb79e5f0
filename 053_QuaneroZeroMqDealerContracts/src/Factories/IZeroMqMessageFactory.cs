using Quanero.ZeroMqDealer.Contracts.ActorMessages;
using Quanero.ZeroMqDealer.Contracts.Interfaces;

namespace Quanero.ZeroMqDealer.Contracts.Factories;

/// <summary>
/// Factory interface for creating ZeroMQ message instances using dependency injection
/// </summary>
public interface IZeroMqMessageFactory
{
    /// <summary>
    /// Create ZeroMqMessageEventArgs instance
    /// </summary>
    /// <param name="sender">Message sender</param>
    /// <param name="eventType">Event type</param>
    /// <param name="data">Message data</param>
    /// <param name="correlationId">Correlation ID</param>
    /// <returns>Configured ZeroMqMessageEventArgs instance</returns>
    ZeroMqMessageEventArgs CreateMessageEventArgs(
        string sender,
        string eventType,
        string data,
        string correlationId);

    /// <summary>
    /// Create ZeroMqMessageReceived instance
    /// </summary>
    /// <param name="senderId">Sender identifier</param>
    /// <param name="eventType">Event type</param>
    /// <param name="correlationId">Correlation ID</param>
    /// <param name="data">Message data</param>
    /// <param name="timestamp">Message timestamp</param>
    /// <returns>Configured ZeroMqMessageReceived instance</returns>
    ZeroMqMessages.ZeroMqMessageReceived CreateMessageReceived(
        string senderId,
        string eventType,
        string correlationId,
        string data,
        DateTime timestamp);

    /// <summary>
    /// Create ClientStarted message
    /// </summary>
    /// <param name="socketPath">Socket path</param>
    /// <returns>Configured ClientStarted instance</returns>
    ZeroMqMessages.ClientStarted CreateClientStarted(string socketPath);

    /// <summary>
    /// Create ClientFailed message
    /// </summary>
    /// <param name="errorMessage">Error message</param>
    /// <param name="exception">Optional exception</param>
    /// <returns>Configured ClientFailed instance</returns>
    ZeroMqMessages.ClientFailed CreateClientFailed(
        string errorMessage,
        Exception? exception = null);
}
