using Akka.Actor;
using Akka.DependencyInjection;
using Quanero.Sharable.Common.Abstract;

namespace Quanero.RestClient.Actor;

public class RestClientSupervisorActor : QuaneroSupervisorReceiveActor
{
    private readonly IActorRef restClientActor;

    /// <summary>
    /// Creates the REST worker and hands every request (and subscription) on to it, keeping the
    /// original sender so replies go straight back.
    /// </summary>
    public RestClientSupervisorActor()
    {
        restClientActor = CreateActor(DependencyResolver.For(Context.System).Props<RestClientActor>(), nameof(RestClientActor));
        ReceiveAny(message => restClientActor.Forward(message));
    }

    /// <summary>
    /// Props come from the DI resolver so the constructor's dependencies get injected.
    /// </summary>
    public static Props GetProps(ActorSystem actorSystem) => DependencyResolver
       .For(actorSystem)
       .Props<RestClientSupervisorActor>();
}
