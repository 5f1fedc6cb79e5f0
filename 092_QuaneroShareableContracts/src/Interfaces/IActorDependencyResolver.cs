/*
 * Declares a store of actor references keyed by ActorRegistry, with add, remove, required lookup
 * and try-lookup.
 */
using Akka.Actor;
using Quanero.Shareable.Contracts.Enums;
using System;

namespace Quanero.Shareable.Contracts.Interfaces;

public interface IActorDependencyResolver
{
    /// <summary>
    /// The false argument makes this obsolete mark a warning, so existing calls still compile.
    /// </summary>
    [Obsolete("Use the GetRequiredServiceActor() instead of this", false)]
    IActorRef GetActor(ActorRegistry actorRegistry);

    void AddActor(ActorRegistry actorRegistry, IActorRef actor);
    void RemoveActor(ActorRegistry actorRegistry);
    IActorRef GetRequiredServiceActor(ActorRegistry actorRegistry);
    bool TryGetActor(ActorRegistry actorRegistry, out IActorRef actor);
}
