using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Akka.Actor;

namespace Quanero.Sharable.Common.Abstract;

/// <summary>
/// Supervisor base: restarts failing children (three times in 30 seconds), watches the children it
/// creates and stops itself when a critical one terminates.
/// </summary>
public abstract class QuaneroSupervisorReceiveActor : ReceiveActor
{
    private readonly TimeSpan retryTimeRange = TimeSpan.FromSeconds(30);
    private const int RetryCount = 3;
    private readonly TimeSpan stopTimeout = TimeSpan.FromSeconds(30);

    private HashSet<IActorRef> CriticalActors { get; } = new();

    protected QuaneroSupervisorReceiveActor()
    {
        Receive<Terminated>(HandleTermination);
    }

    protected override SupervisorStrategy SupervisorStrategy()
    {
        return new OneForOneStrategy(RetryCount, retryTimeRange, Decider.From(_ => Directive.Restart));
    }

    protected IActorRef CreateActor(Props actorProps, string actorName, bool critical = true)
    {
        return CreateActor(Context, actorProps, actorName, critical);
    }

    protected IActorRef CreateActor(IActorRefFactory actorRefFactory, Props actorProps, string actorName, bool critical = true)
    {
        var actor = actorRefFactory.ActorOf(actorProps, actorName);
        Context.Watch(actor);
        if (critical)
        {
            CriticalActors.Add(actor);
        }
        return actor;
    }

    /// <summary>
    /// Watches an actor created elsewhere as a critical one.
    /// </summary>
    protected void WatchCriticalActor(IActorRef actorRef)
    {
        Context.Watch(actorRef);
        CriticalActors.Add(actorRef);
    }

    /// <summary>
    /// Stops a child on purpose: it is unwatched first, so its end is not taken as a failure.
    /// </summary>
    protected async Task StopActor(IActorRef actorRef)
    {
        if (actorRef is null)
        {
            return;
        }
        Context.Unwatch(actorRef);
        CriticalActors.Remove(actorRef);
        await actorRef.GracefulStop(stopTimeout);
    }

    private void HandleTermination(Terminated msg)
    {
        var actor = msg.ActorRef;
        if (!CriticalActors.Contains(actor))
        {
            HandleNonCriticalActorTermination(actor);
            return;
        }
        CriticalActors.Remove(actor);
        HandleCriticalActorTermination(actor);
    }

    protected virtual void HandleCriticalActorTermination(IActorRef actorRef)
    {
        Context.Stop(Self);
    }

    protected virtual void HandleNonCriticalActorTermination(IActorRef actorRef)
    {
    }
}
