using Akka.Actor;
using Akka.DependencyInjection;
using Quanero.Sharable.Common.Abstract;

namespace Quanero.RestClient.Actor;

public class RestClientSupervisorActor : QuaneroSupervisorReceiveActor
{
    private readonly IActorRef restClientActor;

    /// <summary>
    /// Props come from the DI resolver so the constructor's dependencies get injected.
    /// </summary>
    public static Props GetProps(ActorSystem actorSystem) => DependencyResolver
       .For(actorSystem)
       .Props<RestClientSupervisorActor>();
}
