using Akka.Actor;
using Akka.DependencyInjection;
using Akka.Routing;
using Quanero.Sharable.Common.Abstract;

namespace Quanero.GraphQl.Actor;

public class GraphQlSupervisorActor : QuaneroSupervisorReceiveActor
{
    private readonly IActorRef graphQlClientActor;

    /// <summary>
    /// Creates the GraphQL client worker and hands every query request on to it, keeping the
    /// original sender so the reply goes straight back.
    /// </summary>
    public GraphQlSupervisorActor()
    {
        graphQlClientActor = CreateActor(GraphQlClientActor.GetProps(Context.System), nameof(GraphQlClientActor));
        ReceiveAny(message => graphQlClientActor.Forward(message));
    }

    /// <summary>
    /// Created through DependencyResolver so that constructor dependencies come from the service
    /// container.
    /// </summary>
    public static Props GetProps(ActorSystem actorSystem)
    {
        return DependencyResolver.For(actorSystem).Props<GraphQlSupervisorActor>();
    }

}
