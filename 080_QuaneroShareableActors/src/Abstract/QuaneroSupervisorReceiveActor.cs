/*
 * Base supervisor actor that creates child actors through a wrapper, watches each of them and
 * records which ones are critical. When a watched critical child terminates, the supervisor stops
 * itself by default; non-critical terminations go to an empty overridable hook. Stopping a child
 * goes through a router of stop actors: the child is unwatched and dropped from the critical set
 * first, then a stop request is sent and its response awaited.
 */
using Akka.Actor;
using Akka.DependencyInjection;
using Akka.Event;
using Akka.Routing;
using Quanero.Shareable.Actors.Wrappers;
using Quanero.Shareable.Contracts.Configurations;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Contracts.Messages;

namespace Quanero.Shareable.Actors.Abstract;

public abstract class QuaneroSupervisorReceiveActor : QuaneroSupervisorSupervisionStrategy
{
    /// <summary>
    /// Size of the stop-actor pool; the smallest-mailbox router gives each request to the routee
    /// with the fewest queued messages.
    /// </summary>
    private const int StopActorsCount = 5;
    private readonly IActorRef _stopActor;

    protected QuaneroSupervisorReceiveActor(IActionActorWrapper actionActorWrapper)
    {
        ActionActorWrapper = actionActorWrapper;

        var routerConfig = new SmallestMailboxPool(StopActorsCount);

        var stopActorProps = actionActorWrapper.CreateProps<StopActor>(Context.System)
            .WithRouter(routerConfig);

        _stopActor = actionActorWrapper.CreateActor(Context, stopActorProps, nameof(StopActor));

        // Terminated arrives only for actors watched by CreateActor or CreateWorkerPoolActor.
        Receive<Terminated>(HandleTermination);
    }

    /// <summary>
    /// For supervisors built without the wrapper: it is taken from the actor system's dependency
    /// resolver.
    /// </summary>
    protected QuaneroSupervisorReceiveActor()
        : this(DependencyResolver.For(Context.System).Resolver.GetService<IActionActorWrapper>())
    {
    }

    protected IActionActorWrapper ActionActorWrapper { get; }
    private HashSet<IActorRef> CriticalActors { get; } = new();

    protected ILoggingAdapter Logger { get; } = Context.GetLogger();

    protected IActorRef CreateActor(IActorRefFactory actorRefFactory, Props actorProps, string actorName, bool critical = true)
    {
        var actor = ActionActorWrapper.CreateActor(actorRefFactory, actorProps, actorName);

        Context.Watch(actor);

        if (critical)
        {
            CriticalActors.Add(actor);
        }

        return actor;
    }

    protected IActorRef CreateWorkerPoolActor(
        IActorRefFactory actorRefFactory,
        Props actorProps, 
        string actorName, 
        WorkerConfig workerConfig,
        bool critical = true)
    {
        var actor = ActionActorWrapper.CreateActorPoolWithResizer(actorRefFactory, actorProps, actorName, workerConfig);

        Context.Watch(actor);

        if (critical)
        {
            CriticalActors.Add(actor);
        }

        return actor;
    }

    protected async Task StopActor(IActorRef actorRef)
    {
        if (actorRef is null)
        {
            return;
        }

        // Unwatching and removing before the request keeps this deliberate stop from reaching
        // HandleCriticalActorTermination and stopping the supervisor.
        Context.Unwatch(actorRef);
        CriticalActors.Remove(actorRef);
        await _stopActor.Ask<ResponseStopActor>(new RequestStopActor(actorRef));
    }
    
    private void HandleTermination(Terminated msg)
    {
        var actor = msg.ActorRef;

        // Children created with critical set to false take this path.
        if (!CriticalActors.Contains(actor))
        {
            HandleNonCriticalActorTermination(actor);
            return;
        }

        // Removing the entry keeps dead references out of the set when an override keeps the
        // supervisor running.
        CriticalActors.Remove(actor);
        HandleCriticalActorTermination(actor);
    }

    protected virtual void HandleCriticalActorTermination(IActorRef actorRef)
    {
        // Stopping Self also stops every child this supervisor created in its own context.
        Context.Stop(Self);
    }

    protected virtual void HandleNonCriticalActorTermination(IActorRef actorRef)
    {
    }
}
