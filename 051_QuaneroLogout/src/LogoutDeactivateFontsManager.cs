/*
 * Coordinates a font deactivation step that comes before logout. On construction the actor
 * subscribes to the gRPC server actor for "DeactivateAllObleZotatusResponse" messages. A
 * SendDeactivateAllObleZo request is passed on to the font IO IPC client, and the asker learns
 * only whether that send worked. When the matching gRPC response arrives later, the actor tells
 * the logout actor StartLogout with its globalUserId and then stops, and PostStop removes the
 * subscription. So one instance handles one deactivation and one logout start.
 */
using System.Threading.Tasks;
using Akka.Actor;
using Akka.DependencyInjection;
using Akka.Event;
using GrpcServices;
using Quanero.Logout.Messages.Request;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.Module.Logout;
using Quanero.Sharable.Common.Helper;
using Quanero.Sharable.Common.IpcMessage.Request.FontIO;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.IpcClient;
using Quanero.Sharable.Common.ActorMessage.ResponseMessage.IpcClient;
using Quanero.Sharable.Common.ActorMessage.ResponseMessage.FontIOActor;
using Quanero.Sharable.Common.Message;
using Quanero.Sharable.Common.IpcMessage.Response.FontIO;

namespace Quanero.Logout
{
    public class LogoutDeactivateFontsManager : ReceiveActor
    {
        private readonly IActorRef           grpcServerActorRef;
        private readonly IActorRef           fontIOIpcClientActorRef;
        private readonly ILoggingAdapter     logger                 = Context.GetLogger();
        private readonly IActorRef           logoutActorRef;
        private readonly string              globalUserId;

        public LogoutDeactivateFontsManager(IActorRef grpcServerActorRef, IActorRef fontIOIpcClientActorRef, IActorRef logoutActorRef, string globalUserId)
        {
            this.grpcServerActorRef = grpcServerActorRef;
            this.fontIOIpcClientActorRef = fontIOIpcClientActorRef;
            this.logoutActorRef = logoutActorRef;
            this.globalUserId = globalUserId;
            // Subscribing in the constructor means the subscription is already in place before any
            // request goes out.
            this.grpcServerActorRef.Tell(new SubscribeMessage("DeactivateAllObleZotatusResponse", Self));
            
            ReceiveAsync<SendDeactivateAllObleZo>(HandleSendDeactivateAllObleZo);
            Receive<ForwardMessage<FireAndForgetRequest>>(HandleGrpcMessages);
        }
        
        private async Task HandleSendDeactivateAllObleZo(SendDeactivateAllObleZo fonts)
        {
            var deactivateAllObleZoRequest = new DeactivateAllObleZoRequest();
            var sendMessageToServerToFetchInstalledFonts = new SendMessageToServer("RequestDeactivateAllObleZo",
                                                                                   JsonHelper.Serialize(deactivateAllObleZoRequest));
            // Asks the IPC client to deliver the request; the deactivation result itself comes
            // back later through gRPC, not in this reply.
            var response = await fontIOIpcClientActorRef.Ask<SendMessageToServerResponse>(sendMessageToServerToFetchInstalledFonts);
            logger.Info("[HandleSendDeactivateAllObleZo] send deactivate all oblezo message : " + (response.Status ? "successful" : "failed") + ".");
            // Status reports delivery only, so true does not mean the fonts were deactivated.
            Sender.Tell(new SendDeactivateAllObleZoResponse(response.Status));
        }
        
        private void HandleGrpcMessages(ForwardMessage<FireAndForgetRequest> message)
        {
            logger.Info($"[LogoutDeactivateFontsManager:HandleGrpcMessages] Received {message.MessageType} message.");
            // Other message types are logged and otherwise ignored.
            switch (message.MessageType)
            {
                case "DeactivateAllObleZotatusResponse":
                    SendStartLogoutMessage(message.Content.Data);
                    break;
            }
        }
        
        private void SendStartLogoutMessage(string data)
        {
            // An empty payload is not read or logged, but the logout still starts before this
            // actor stops.
            if (!string.IsNullOrEmpty(data))
            {
                // The payload is read only to log IsSuccess; the logout starts whether or not
                // deactivation succeeded.
                var responseSync = Newtonsoft.Json.JsonConvert.DeserializeObject<DeactivateAllObleZoResponse>(data);
                logger.Info($"[SendStartLogoutMessage] Deactivate all oblezo completed with success : {responseSync.IsSuccess}");
            }
            
            logoutActorRef.Tell(new StartLogout(globalUserId));
            // Stopping triggers PostStop, which undoes the constructor's subscription.
            Context.Stop(Self);
        }
        
        protected override void PostStop()
        {
            logger.Info("LogoutDeactivateFontsManager going to be stopped");
            // Pairs with the subscribe in the constructor and uses the same message type.
            grpcServerActorRef.Tell(new UnSubscribeMessage("DeactivateAllObleZotatusResponse", Self));
            base.PostStop();
            
        }
        
        /// <summary>
        /// The resolver builds the actor from these four constructor arguments.
        /// </summary>
        public static Props GetProps(ActorSystem     actorSystem,
                                     IActorRef       grpcServerActorRef,
                                     IActorRef       fontIOIpcClientActorRef,
                                     IActorRef       logoutActorRef,
                                     string          globalUserId) =>
            DependencyResolver.For(actorSystem).Props<LogoutDeactivateFontsManager>(grpcServerActorRef, fontIOIpcClientActorRef, logoutActorRef, globalUserId);
    }
}
