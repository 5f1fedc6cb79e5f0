using System;
using Akka.Actor;

namespace Quanero.ZeroMqRequestHandlers.Contracts.ActorMessages
{
    /// <summary>
    /// Response to the destruction of the ZeroMq message handlers
    /// </summary>
    public record DestroyZeroMqHandlersResponse(Exception InitializationException)
    {
    }
}
