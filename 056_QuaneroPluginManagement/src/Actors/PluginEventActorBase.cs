/*
 * Base for actors that answer plugin events. The constructor takes the logging adapter from the
 * Akka actor context and keeps the ZeroMQ client. SendResponse passes both, together with the
 * event type, recipient, correlation id and payload, to ZmqHelper.SendZeroMqEvent.
 */
using Akka.Actor;
using Akka.Event;
using Microsoft.Extensions.Logging;
using Quanero.PluginManagement.Contracts.Models;
using Quanero.ZeroMqDealer.Contracts.Interfaces;
using Quanero.AuthManager.Contracts.Interfaces;
// ReSharper disable ClassNeverInstantiated.Global

namespace Quanero.PluginManagement.Actors;

public abstract class PluginEventActorBase : ReceiveActor
{
    private readonly IZeroMqClient _zeroMqClient;

    protected PluginEventActorBase(IZeroMqClient zeroMqClient)
    {
        Logger = Context.GetLogger();
        _zeroMqClient = zeroMqClient;
    }

    protected ILoggingAdapter Logger { get; }

    protected void SendResponse(string eventType, string requestFrom, string correlationId, object responseData)
    {
        Quanero.PluginManagement.Helpers.ZmqHelper.SendZeroMqEvent(_zeroMqClient, Logger, eventType, requestFrom, correlationId, responseData);
    }
}
