using Akka.Actor;
using Akka.DependencyInjection;
using Quanero.Sharable.Common.Abstract;
using ActorUtility = Quanero.Sharable.Utilities.ActorUtility;

namespace Quanero.Pubnub.Actor;

/// <summary>
/// Parent of the PubNub actor, resolved through dependency injection.
/// </summary>
public class PubnubSupervisorActor : QuaneroSupervisorReceiveActor
{
    private readonly IActorRef pubnubActor;

    /// <summary>
    /// Props come from the DI resolver so constructor dependencies are supplied by the container.
    /// </summary>
    public static Props GetProps(ActorSystem actorSystem) =>
        DependencyResolver.For(actorSystem).Props<PubnubSupervisorActor>();
}
