using System.Collections.Concurrent;
using Akka.Actor;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.Shareable.Core;

/// <summary>
/// Registry of running actors by ActorRegistry key, shared through dependency injection. Actors are
/// added by whoever creates them and looked up by the services and actors that talk to them.
/// </summary>
public class ActorDependencyResolver : IActorDependencyResolver
{
    private readonly ConcurrentDictionary<ActorRegistry, IActorRef> _actors = new();

    /// <summary>
    /// Returns null when nothing is registered under the key.
    /// </summary>
    public IActorRef GetActor(ActorRegistry actorRegistry)
    {
        return _actors.TryGetValue(actorRegistry, out var actor) ? actor : null!;
    }

    /// <summary>
    /// A later registration under the same key replaces the earlier one.
    /// </summary>
    public void AddActor(ActorRegistry actorRegistry, IActorRef actor)
    {
        _actors[actorRegistry] = actor;
    }

    public void RemoveActor(ActorRegistry actorRegistry)
    {
        _actors.TryRemove(actorRegistry, out _);
    }

    public IActorRef GetRequiredServiceActor(ActorRegistry actorRegistry)
    {
        return _actors.TryGetValue(actorRegistry, out var actor)
            ? actor
            : throw new InvalidOperationException($"Actor '{actorRegistry}' is not registered in ActorDependencyResolver.");
    }

    public bool TryGetActor(ActorRegistry actorRegistry, out IActorRef actor)
    {
        return _actors.TryGetValue(actorRegistry, out actor!);
    }
}
