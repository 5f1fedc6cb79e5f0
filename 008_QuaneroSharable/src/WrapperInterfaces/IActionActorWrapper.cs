/*
 * Wraps Akka.NET actor creation: builds Props for an ActorBase type and creates a named actor from
 * those Props.
 */
using Akka.Actor;

namespace Quanero.Sharable.WrapperInterfaces;

public interface IActionActorWrapper
{
    public IActorRef CreateActor(IActorRefFactory actorRefFactory, Props actorProps, string actorName);

    public Props CreateProps<T>(ActorSystem actorSystem) where T : ActorBase;
}
