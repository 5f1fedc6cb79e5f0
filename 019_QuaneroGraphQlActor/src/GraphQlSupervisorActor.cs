using Akka.Actor;
using Akka.DependencyInjection;
using Akka.Routing;
using Quanero.Sharable.Common.Abstract;

namespace Quanero.GraphQl.Actor;

public class GraphQlSupervisorActor : QuaneroSupervisorReceiveActor
{
    private readonly IActorRef graphQlClientActor;

    /// <summary>
    /// Created through DependencyResolver so that constructor dependencies come from the service
    /// container.
    /// </summary>
    public static Props GetProps(ActorSystem actorSystem)
    {
        return DependencyResolver.For(actorSystem).Props<GraphQlSupervisorActor>();
    }

}
