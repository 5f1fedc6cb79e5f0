using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.Shareable.Contracts.Configurations;

/// <summary>
/// Immutable value object carrying all settings for a tag pool.
/// </summary>
/// <param name="WorkersCount">Workers in the pool. Must be &gt;= 1. Default 1.</param>
/// <param name="PoolStrategy">How the pool distributes work. Default RoundRobin.</param>
/// <param name="RoutingStrategy">
/// How messages with this pool's tag are assigned to individual pools.
/// Null (default) = each worker gets its own single-worker pool.
/// Ignores <paramref name="PoolStrategy"/> entirely.
/// </param>
public sealed record TagPoolConfig(
    int WorkersCount = 1,
    PoolStrategy PoolStrategy = PoolStrategy.RoundRobin,
    ITagRoutingStrategy? RoutingStrategy = null);
