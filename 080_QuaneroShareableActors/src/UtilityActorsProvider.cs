/*
 * Creates DebounceActor and CoolDownQueueActor instances through the injected wrapper, which
 * builds both the Props and the actor. Names combine a prefix, the short name of T and a GUID in N
 * format (32 hex digits without hyphens). For T = string that gives "debounce-String-" plus 32 hex
 * digits, so repeated calls for the same T do not collide.
 */
using Akka.Actor;
using Quanero.Shareable.Contracts.Configurations;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.Shareable.Actors;

public class UtilityActorsProvider : IUtilityActorsProvider
{
    
    private IActionActorWrapper _actionActorWrapper;
    
    public UtilityActorsProvider(IActionActorWrapper actionActorWrapper)
    {
        _actionActorWrapper = actionActorWrapper;
    }
    
    public IActorRef CreateDebounceActor<T>(ActorSystem system, DebounceConfig config, Action<IEnumerable<T>> onDebounce)
    {        
        var props = _actionActorWrapper.CreateProps<DebounceActor<T>>(system, config, onDebounce);
                 
        return _actionActorWrapper.CreateActor(system, props, 
            $"debounce-{typeof(T).Name}-{Guid.NewGuid():N}");
    }
    
    public IActorRef CreateCoolDownQueueActor<T>(
        ActorSystem system,
        CoolDownQueueConfig config,
        Action<T> onEmit)
    {
        // Without a merge function the actor's two-argument constructor is used, which keeps the
        // latest queued value.
        var props = _actionActorWrapper.CreateProps<CoolDownQueueActor<T>>(system, config, onEmit);

        return _actionActorWrapper.CreateActor(system, props,
            $"cooldown-{typeof(T).Name}-{Guid.NewGuid():N}");
    }
    
    public IActorRef CreateCoolDownQueueActor<T>(
        ActorSystem system,
        CoolDownQueueConfig config,
        Action<T> onEmit,
        Func<T, T, T> mergeQueued)
    {
        // A null merge function fails at this call rather than later, inside the actor's
        // construction.
        ArgumentNullException.ThrowIfNull(mergeQueued);
    
        var props = _actionActorWrapper.CreateProps<CoolDownQueueActor<T>>(system, config, onEmit, mergeQueued);
   
        return _actionActorWrapper.CreateActor(system, props,
            $"cooldown-{typeof(T).Name}-{Guid.NewGuid():N}");
    }
}
