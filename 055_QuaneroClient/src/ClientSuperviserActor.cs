using Akka.Actor;
using Akka.DependencyInjection;
using Quanero.Sharable.Common.Abstract;

namespace Quanero.Client;

public class ClientSuperviserActor : QuaneroSupervisorReceiveActor
{
    private readonly IActorRef clientWorkerActor;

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
