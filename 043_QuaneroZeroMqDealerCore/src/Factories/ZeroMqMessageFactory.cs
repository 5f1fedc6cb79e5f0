/*
 * Builds the event-args and actor message objects used by the dealer. Each method passes its
 * arguments unchanged to the matching constructor, so callers can depend on IZeroMqMessageFactory
 * instead of the concrete types. Nothing is validated here, so null or empty strings reach the
 * constructors as given.
 */
using static Quanero.ZeroMqDealer.Contracts.ActorMessages.ZeroMqMessages;
using Quanero.ZeroMqDealer.Contracts.Factories;
using Quanero.ZeroMqDealer.Contracts.Interfaces;

namespace Quanero.ZeroMqDealer.Core.Factories;

/// <summary>
/// Factory for creating ZeroMQ message objects from raw parameters.
/// </summary>
public class ZeroMqMessageFactory : IZeroMqMessageFactory
{
    public ZeroMqMessageEventArgs CreateMessageEventArgs(string sender, string eventType, string data, string correlationId)
    {
        return new ZeroMqMessageEventArgs(sender, eventType, data, correlationId);
    }

    /// <summary>
    /// Unlike CreateMessageEventArgs, this takes correlationId before data, so positional callers
    /// must keep that order.
    /// </summary>
    public ZeroMqMessageReceived CreateMessageReceived(string senderId, string eventType, string correlationId, string data, DateTime timestamp)
    {
        return new ZeroMqMessageReceived(senderId, eventType, correlationId, data, timestamp);
    }

    public ClientStarted CreateClientStarted(string socketPath)
    {
        return new ClientStarted(socketPath);
    }

    public ClientFailed CreateClientFailed(string errorMessage, Exception? exception = null)
    {
        return new ClientFailed(errorMessage, exception);
    }
}
