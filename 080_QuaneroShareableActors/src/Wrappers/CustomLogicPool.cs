/*
 * Akka pool with a fixed number of routees that routes through the supplied RoutingLogic. It has
 * no resizer and uses the default supervisor strategy and dispatcher, with no pool dispatcher.
 * Converting it to a surrogate throws, so it cannot be serialised for remote deployment.
 */
using System.Collections.Immutable;
using Akka.Actor;
using Akka.Dispatch;
using Akka.Routing;
using Akka.Util;

namespace Quanero.Shareable.Actors.Wrappers;

internal sealed class CustomLogicPool : Pool
{
    private readonly RoutingLogic _routingLogic;
    private readonly int _nrOfInstances;

    public CustomLogicPool(int nrOfInstances, RoutingLogic routingLogic)
        : base(nrOfInstances, null, Pool.DefaultSupervisorStrategy, Dispatchers.DefaultDispatcherId, false)
    {
        _nrOfInstances = nrOfInstances;
        _routingLogic = routingLogic;
    }

    public override Router CreateRouter(ActorSystem system)
        => new(_routingLogic);

    public override int GetNrOfInstances(ActorSystem system)
        => _nrOfInstances;

    public override ISurrogate ToSurrogate(ActorSystem system)
        => throw new NotSupportedException("CustomLogicPool does not support remote deployment.");
}
