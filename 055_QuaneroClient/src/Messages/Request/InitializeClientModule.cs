/*
 * Carries one Akka actor reference for the client module to keep; the reference is stored exactly
 * as given.
 */
using Akka.Actor;

namespace Quanero.Client.Messages.Request
{
    public class InitializeClientModule
    {
        public IActorRef ActorToNotifyForMessagesReceivedAtServer { get; }
        public InitializeClientModule(IActorRef actorToNotify)
        {
            ActorToNotifyForMessagesReceivedAtServer = actorToNotify;
        }
    }
}
