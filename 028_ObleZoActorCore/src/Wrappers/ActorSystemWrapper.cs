/*
 * Creates an actor by passing the props and name straight to the given factory's ActorOf and
 * returning the resulting reference.
 */
using Akka.Actor;
using ObleZo.Actor.Core.Wrappers.Abstracts;

namespace ObleZo.Actor.Core.Wrappers
{
    public class ActorSystemWrapper : IActorSystemWrapper
    {
        public IActorRef CreateActor(IActorRefFactory factory, Props actorProps, string actorName)
        {
            return factory.ActorOf(actorProps, actorName);
        }
    }
}
