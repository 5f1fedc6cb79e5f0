using Akka.Actor;

namespace Quanero.ZeroMqRequestHandlers.Contracts.ActorMessages
{
    /// <summary>
    /// Message to start destroying the ZeroMq message handlers
    /// </summary>
    public record DestroyZeroMqHandlers()
    {
    }
}
