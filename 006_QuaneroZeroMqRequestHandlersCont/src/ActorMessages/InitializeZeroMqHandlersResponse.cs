using System;
using Akka.Actor;

namespace Quanero.ZeroMqRequestHandlers.Contracts.ActorMessages
{
    /// <summary>
    /// Response to the initialization of the ZeroMq message handlers, carrying the initialization exception if any
    /// </summary>
    public record InitializeZeroMqHandlersResponse(Exception InitializationException)
    {
    }
}
