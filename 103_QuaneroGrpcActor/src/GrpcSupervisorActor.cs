using Akka.Actor;
using Akka.DependencyInjection;
using Quanero.Sharable.Common.Abstract;

namespace Quanero.Grpc.Actor;

public class GrpcSupervisorActor : QuaneroSupervisorReceiveActor
{
    /// <summary>
    /// Hides the base GetProps so that this supervisor type is created.
    /// </summary>
    public static new Props GetProps(ActorSystem actorSystem)
    {
        return DependencyResolver.For(actorSystem).Props<GrpcSupervisorActor>();
    }
}
