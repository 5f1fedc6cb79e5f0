using Akka.Actor;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.FontIoIpcClientActor;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.IpcClient;

namespace Quanero.FontIOIpcClient.Actor
{
    public partial class FontIOSupervisorClientActor
    {
        /// <summary>
        /// Once FontIO runs: activations and deactivations go to the sync actor, which handles one at
        /// a time and answers the asker; any other message for FontIO goes straight to the worker;
        /// subscriptions and forwarded messages are routed by the base class. Messages stashed before
        /// initialisation are replayed.
        /// </summary>
        private void Initilized()
        {
            Receive<FontsActivationRequestToFontIo>(message => fontIOActivationDeactivationActorRef.Forward(message));
            Receive<FontsDeactivationRequestToFontIo>(message => fontIOActivationDeactivationActorRef.Forward(message));
            Receive<DeactivateAllQuaneroFontRequest>(message => fontIOActivationDeactivationActorRef.Forward(message));
            Receive<SendMessageToServer>(message => fontIOWorker.Forward(message));
            HandleSubscribeMessages();

            UnStashMessage();
        }
    }
}
