using Akka.Actor;
using Akka.DependencyInjection;
using Quanero.Sharable.Common.Abstract;

namespace Quanero.Pubnub.Actor;

/// <summary>
/// Parent of the PubNub actor, resolved through dependency injection.
/// </summary>
public class PubnubSupervisorActor : QuaneroSupervisorReceiveActor
{
    private readonly IActorRef pubnubActor;

    /// <summary>
    /// Creates the PubNub actor as a critical child and hands it every message sent here.
    /// </summary>
    public PubnubSupervisorActor()
    {
        pubnubActor = CreateActor(DependencyResolver.For(Context.System).Props<PubnubActor>(), nameof(PubnubActor));
        ReceiveAny(message => pubnubActor.Forward(message));
    }

    /// <summary>
    /// Props come from the DI resolver so constructor dependencies are supplied by the container.
    /// </summary>
    public static Props GetProps(ActorSystem actorSystem) =>
        DependencyResolver.For(actorSystem).Props<PubnubSupervisorActor>();
}
