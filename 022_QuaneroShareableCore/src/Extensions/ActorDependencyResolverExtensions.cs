/*
 * Looks up an actor by registry key and throws when the resolver has none, so callers get a
 * non-null IActorRef or fail at lookup.
 */
using System;
using Akka.Actor;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.Shareable.Core.Extensions;

public static class ActorDependencyResolverExtensions
{
    public static IActorRef GetRequiredActor(
        this IActorDependencyResolver resolver,
        ActorRegistry actorRegistry)
    {
        // A null from GetActor becomes an exception naming the missing key.
        return resolver.GetActor(actorRegistry)
               ?? throw new InvalidOperationException(
                   $"Required actor '{actorRegistry}' was not found in ActorDependencyResolver. " +
                   "Ensure it is registered before resolving.");
    }
}
