/*
 * Declares factories for two helper actors. A debounce actor hands its collected items to onFlush,
 * and a cool-down queue actor passes each item to onEmit.
 */
using Akka.Actor;
using Quanero.Shareable.Contracts.Configurations;

namespace Quanero.Shareable.Contracts.Interfaces;

public interface IUtilityActorsProvider
{
    /// <summary>
    /// onFlush receives the collected items as a single sequence.
    /// </summary>
    IActorRef CreateDebounceActor<T>(ActorSystem system, DebounceConfig config, Action<IEnumerable<T>> onFlush);
    IActorRef CreateCoolDownQueueActor<T>(ActorSystem system, CoolDownQueueConfig config, Action<T> onEmit);
    /// <summary>
    /// This overload adds an optional merge that combines two queued items into one.
    /// </summary>
    IActorRef CreateCoolDownQueueActor<T>(ActorSystem system, CoolDownQueueConfig config, Action<T> onEmit, Func<T, T, T>? mergeQueued);
}
