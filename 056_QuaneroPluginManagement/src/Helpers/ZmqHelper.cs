using Akka.Event;
using System.Text.Json;
using Quanero.ZeroMqDealer.Contracts.Interfaces;
using Quanero.PluginManagement.Contracts.Helpers;

namespace Quanero.PluginManagement.Helpers;

/// <summary>
/// Helper class for ZeroMQ client operations
/// </summary>
public static class ZmqHelper
{
    /// <summary>
    /// Sends a ZeroMQ event with the specified message
    /// </summary>
    /// <param name="zeroMqClient">ZeroMQ client instance</param>
    /// <param name="logger">Logging adapter for error reporting</param>
    /// <param name="eventType">Type of event for routing</param>
    /// <param name="requestFrom">Request from host</param>
    /// <param name="correlationId">Correlation id</param>
    /// <param name="response">Response to return</param>
    public static void SendZeroMqEvent(IZeroMqClient zeroMqClient, ILoggingAdapter logger, string eventType, string requestFrom, string? correlationId, object response)
    {
        // Prepare response envelope with response field
        var responseData = new
        {
            eventType = eventType,
            correlationId = correlationId,
            response = response
        };

        // Default options keep the envelope keys exactly as written (eventType, correlationId,
        // response). The object-typed response is serialized by its runtime type, with names
        // unchanged.
        var json = System.Text.Json.JsonSerializer.Serialize(responseData);

        // Resolve target service from sender id
        var zmqTarget = PluginTargetResolver.ResolveTarget(requestFrom);

        // A null correlationId gets a fresh GUID for the transport call only; the JSON envelope
        // still carries null.
        if (zeroMqClient.SendEvent(zmqTarget, eventType, json, correlationId ?? Guid.NewGuid().ToString()))
        {
            logger.Info("Successfully sent {0} to {1} (from sender {2}), CorrelationId: {CorrelationId}", 
                eventType, zmqTarget, requestFrom, correlationId ?? "N/A");
        }
        else
        {
            logger.Warning("Failed to send {0} to {1} (from sender {2}): {3}, CorrelationId: {CorrelationId}", 
                eventType, zmqTarget, requestFrom, zeroMqClient.LastError, correlationId);
        }
    }
}
