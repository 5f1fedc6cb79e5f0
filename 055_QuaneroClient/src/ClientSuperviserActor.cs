using Akka.Actor;
using Akka.DependencyInjection;
using Quanero.Sharable.Common.Abstract;

namespace Quanero.Client;

public class ClientSuperviserActor : QuaneroSupervisorReceiveActor
{
    private readonly IActorRef clientWorkerActor;

    /// <summary>
    /// Creates the worker that does the client module's work with the same three refs and hands
    /// every message on to it, so replies go straight back to the original sender.
    /// </summary>
    public ClientSuperviserActor(IActorRef grpcClientActor, IActorRef grpcServerActor, IActorRef dbActorRef)
    {
        clientWorkerActor = CreateActor(WorkerActor.GetProps(Context.System, grpcClientActor, grpcServerActor, dbActorRef), nameof(WorkerActor));
        ReceiveAny(message => clientWorkerActor.Forward(message));
    }

    /// <summary>
    /// Builds props through the DI resolver so constructor services are injected; the three actor
    /// refs are passed positionally after them.
    /// </summary>
    public static Props GetProps(ActorSystem actorSystem, IActorRef grpcClientActor, IActorRef grpcServerActor, IActorRef dbActorRef)
    {
        return DependencyResolver.For(actorSystem)
            .Props<ClientSuperviserActor>(grpcClientActor, grpcServerActor, dbActorRef);
    }
}
