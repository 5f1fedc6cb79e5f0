/*
 * Declares creating an Akka.NET RoutingLogic instance.
 */
using Akka.Routing;


namespace Quanero.Shareable.Contracts.Interfaces;

public interface ITagRoutingStrategy
{
    RoutingLogic Create();
}
