/*
 * Declares, as an interface, the creation of an actor from a given factory, props and name.
 */
using Akka.Actor;

namespace ObleZo.Actor.Core.Wrappers.Abstracts
{
    public interface IActorSystemWrapper
    {
        IActorRef CreateActor(IActorRefFactory factory, Props actorProps, string actorName);
    }
}
