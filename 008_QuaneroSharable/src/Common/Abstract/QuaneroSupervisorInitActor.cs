using Akka.Actor;
using Microsoft.Extensions.Hosting;

namespace Quanero.Sharable.Common.Abstract;

/// <summary>
/// Entry actor of a program: when a critical child terminates, the host application is stopped.
/// </summary>
public abstract class QuaneroSupervisorInitActor : QuaneroSupervisorReceiveActor
{
    private readonly IHostApplicationLifetime applicationLifeTime;

    protected QuaneroSupervisorInitActor(IHostApplicationLifetime applicationLifeTime)
    {
        this.applicationLifeTime = applicationLifeTime;
    }

    protected override void HandleCriticalActorTermination(IActorRef actorRef)
    {
        StopApplication();
    }

    protected void StopApplication()
    {
        applicationLifeTime.StopApplication();
    }
}
