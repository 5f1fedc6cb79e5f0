/*
 * Chooses the router pool for one tag. A RoutingStrategy, when set, takes precedence and becomes a
 * CustomLogicPool around its logic. Otherwise PoolStrategy picks a round-robin, random or
 * smallest-mailbox pool of WorkersCount routees, and any other enum value throws
 * ArgumentOutOfRangeException.
 */
using Akka.Actor;
using Akka.Routing;
using Quanero.Shareable.Actors.Wrappers;
using Quanero.Shareable.Contracts.Configurations;
using Quanero.Shareable.Contracts.Enums;

namespace Quanero.Shareable.Actors.TagPool;

public static class TagPoolHelper
{
    public static Pool CreateChildPool(TagPoolConfig config) =>
        config.RoutingStrategy is not null ?
                new CustomLogicPool(config.WorkersCount,  config.RoutingStrategy.Create() ) :
                config.PoolStrategy switch
                {
                    PoolStrategy.RoundRobin => new RoundRobinPool(config.WorkersCount),
                    PoolStrategy.Random => new RandomPool(config.WorkersCount),
                    PoolStrategy.SmallestMailbox => new SmallestMailboxPool(config.WorkersCount),
                    _ => throw new ArgumentOutOfRangeException(nameof(config), config.PoolStrategy, "Unsupported pool strategy.")
                };
}
