/*
 * Base class for supervisors that react to a critical child's termination by asking the whole host
 * application to stop, rather than handling that child locally.
 */
using Akka.Actor;
using Akka.Event;
using Microsoft.Extensions.Hosting;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Core.Actors.Attributes;

namespace Quanero.Shareable.Actors.Abstract;

[InitActor(2)]
public abstract class QuaneroSupervisorInitActor : QuaneroSupervisorReceiveActor
{
    private readonly IHostApplicationLifetime _applicationLifeTime;
    
    protected QuaneroSupervisorInitActor(IHostApplicationLifetime applicationLifeTime, IActionActorWrapper actionActorWrapper) : base(actionActorWrapper)
    {
        _applicationLifeTime = applicationLifeTime;
    }

    protected override void HandleCriticalActorTermination(IActorRef actorRef)
    {
        StopApplication();
    }

    protected void StopApplication()
    {
        Logger.Info("Stopping application gracefully");
        // This only requests host shutdown; hosted services then stop on their own, and the call
        // returns at once.
        _applicationLifeTime.StopApplication();
    }
}
