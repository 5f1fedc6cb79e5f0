/*
 * Parent actor for process watching. Its constructor asks the injected IActionActorWrapper to
 * create a WorkerActor child named ProcessWatcherWorkerActor, keeps that reference, and only then
 * calls HandleMessages(). GetProps builds its Props through the Akka dependency resolver, so the
 * wrapper comes from the container.
 */
using Akka.Actor;
using Akka.DependencyInjection;
using Quanero.Sharable.WrapperInterfaces;

namespace ObleZo.Actor.Core.ProcessWatcher;

public partial class Supervisor : ReceiveActor
{
    private readonly IActorRef _workerActor;
    
    public Supervisor(IActionActorWrapper actionActorWrapper)
    {
        var props = WorkerActor.GetProps(Context.System);
        _workerActor = actionActorWrapper.CreateActor(Context, props, "ProcessWatcherWorkerActor");
        
        HandleMessages();
    }
    
    public static Props GetProps(ActorSystem system)
    {
        return DependencyResolver.For(system).Props<Supervisor>();
    }
}
