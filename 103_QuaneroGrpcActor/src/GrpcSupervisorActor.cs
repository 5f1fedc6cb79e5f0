using Akka.Actor;
using Akka.DependencyInjection;
using Quanero.Sharable.Common.Abstract;

namespace Quanero.Grpc.Actor;

public class GrpcSupervisorActor : QuaneroSupervisorReceiveActor
{
    private readonly IActorRef grpcActor;

    public GrpcSupervisorActor()
    {
        // The server actor is critical: if it ends, this supervisor stops too.
        grpcActor = CreateActor(GrpcActor.GetProps(Context.System), nameof(GrpcActor));
        // StartServer and the subscriptions go on with their original sender, so the server actor
        // answers the asker directly.
        ReceiveAny(message => grpcActor.Forward(message));
    }

    /// <summary>
    /// Hides the base GetProps so that this supervisor type is created.
    /// </summary>
    public static new Props GetProps(ActorSystem actorSystem)
    {
        return DependencyResolver.For(actorSystem).Props<GrpcSupervisorActor>();
    }
}
