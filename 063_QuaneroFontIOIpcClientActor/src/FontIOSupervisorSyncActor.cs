/*
 * Sends FontIO activation and deactivation requests one at a time and relays FontIO's asynchronous
 * result back to each requester. A private init message sent to itself subscribes the actor to two
 * gRPC server response topics and switches it to Idle; everything that arrives earlier is stashed.
 * In Idle, a request goes to a worker via Ask. A failed send is answered with false at once; a
 * successful one switches to Busy. Busy stashes further requests until a forwarded
 * FireAndForgetRequest callback (answered true) or a crash notice (answered false) arrives. The
 * actor then returns to Idle, which unstashes the queued requests. PostStop removes both
 * subscriptions.
 */
using Akka.Actor;
using Akka.DependencyInjection;
using Akka.Event;
using GrpcServices;
using Quanero.IpcClient.Interface;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.IpcClient;
using Quanero.Sharable.Common.ActorMessage.ResponseMessage.IpcClient;
using Quanero.Sharable.ApplicationComponentProvider;
using Quanero.Sharable.Common.Abstract;
using Quanero.Sharable.Common.Interface;
using Quanero.Sharable.Common.Message;
using Quanero.Sharable.WrapperInterfaces;
using System;
using System.Threading.Tasks;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.FontIoIpcClientActor;
using Quanero.Sharable.Common.ActorMessage.ResponseMessage.FontIoIpcClientActor;
using System.Collections.Concurrent;
using Akka.Dispatch;

namespace Quanero.FontIOIpcClient.Actor
{
    public class FontIOSupervisorSyncActor : QuaneroSupervisorReceiveActor, IWithUnboundedStash
    {
        public IStash Stash { get; set; }
        private readonly IActorRef fontIOWorkerActor;
        private readonly IIpcClient ipcFontIOClient;
        private readonly ILoggingAdapter logger = Logging.GetLogger(Context);
        private readonly IActionActorWrapper actionActorWrapper;
        private readonly IActorRef grpcServerActorRef;
        /// <summary>
        /// senderRef and this request describe the single request in flight. Later callback or
        /// crash messages use them to build the reply.
        /// </summary>
        private IActorRef senderRef;
        private SendMessageToServer activatingDeactivatingServerMessage;

        public FontIOSupervisorSyncActor(IActionActorWrapper actionActorWrapper, IActorRef grpcServerActorRef, IIpcClient ipcFontIOClient)
        {
            this.ipcFontIOClient = ipcFontIOClient;
            this.actionActorWrapper = actionActorWrapper;
            this.grpcServerActorRef = grpcServerActorRef;
            this.fontIOWorkerActor = actionActorWrapper.CreateActor(Context, FontIOIpcClientWorker.GetProps(this.ipcFontIOClient), "FontIOIpcClientSyncWorker");

            Receive<InitilizeFontIOSupervisorSyncActor>(Initilizing);
            ReceiveAny(StashMessage);

            // The init message goes through the mailbox, so registration and the switch to Idle
            // happen inside normal message handling. Other messages are stashed until it is
            // processed.
            Self.Tell(new InitilizeFontIOSupervisorSyncActor());
        }

        private void Idle()
        {
            // Idle also accepts callbacks. A callback with no request in flight is replied to
            // whoever senderRef last held, with the last stored request.
            Receive<ForwardMessage<FireAndForgetRequest>>(HandleFontIOCallbackMessage);

            ReceiveAsync<FontsActivationRequestToFontIo>(HandleActivateDeactivateFonts);
            ReceiveAsync<DeactivateAllQuaneroFontRequest>(HandleActivateDeactivateFonts);
            ReceiveAsync<FontsDeactivationRequestToFontIo>(HandleActivateDeactivateFonts);

            // Become runs this method, so handlers are registered before UnstashAll. Stashed
            // requests are then replayed against Idle. The first one that sends successfully moves
            // to Busy, and the rest are stashed again.
            UnStashMessage();
        }

        private void Busy()
        {
            Receive<ForwardMessage<FireAndForgetRequest>>(HandleFontIOCallbackMessage);
            // A crash notice is acted on only while waiting. It ends the wait with a failure
            // reply.
            Receive<FontIOCrashedRequestMessage>(HandleFontIOCrashMessage);
   
            ReceiveAny(StashMessage);
        }

        private void RegisterFontIOResponseMessageToGrpcServer()
        {
            // Subscribes Self so the gRPC server actor forwards messages of these two topics here.
            // They arrive as ForwardMessage<FireAndForgetRequest>.
            grpcServerActorRef.Tell(new SubscribeMessage("FontOperationStatusResponse", Self));
            grpcServerActorRef.Tell(new SubscribeMessage("DeactivateAllObleZotatusResponse", Self));
        }

        private void UnRegisterFontIOResponseMessageToGrpcServer()
        {
            grpcServerActorRef.Tell(new UnSubscribeMessage("FontOperationStatusResponse", Self));
            grpcServerActorRef.Tell(new UnSubscribeMessage("DeactivateAllObleZotatusResponse", Self));
        }

        private void StashMessage(object ob)
        {
            Stash?.Stash();
        }

        private void UnStashMessage()
        {
            Stash?.UnstashAll();
        }


        /// <summary>
        /// All three request types use this handler through their common SendMessageToServer base.
        /// Sender and request are stored before the await so the reply can reach the right actor
        /// later.
        /// </summary>
        private async Task HandleActivateDeactivateFonts(SendMessageToServer serverMessage)
        {
            senderRef = Sender;
            activatingDeactivatingServerMessage = serverMessage;
            // The Ask has no timeout. ReceiveAsync keeps the mailbox suspended until the worker
            // replies, so nothing else is processed meanwhile.
            SendMessageToServerResponse returnType = await fontIOWorkerActor.Ask<SendMessageToServerResponse>(serverMessage);
            // A false Status means the worker's IPC send threw. No callback will come, so the
            // requester is answered now and the actor stays Idle.
            if(!returnType.Status)
            {
                senderRef?.Tell(new FontIOMessageResponse(activatingDeactivatingServerMessage, false, null));
            }
            else
            {
                // The message reached FontIO; the actor now waits for its callback or a crash
                // notice.
                Become(Busy);
            }


        }

        private void HandleFontIOCrashMessage(FontIOCrashedRequestMessage message)
        {
            logger.Error("[HandleFontIOCrashMessage] Fontio crashed");
            senderRef?.Tell(new FontIOMessageResponse(activatingDeactivatingServerMessage, false,null));
            Become(Idle);
        }

        private void HandleFontIOCallbackMessage(ForwardMessage<FireAndForgetRequest> message)
        {
            // On success the reply carries the callback message from the gRPC server. Returning to
            // Idle then releases stashed requests.
            senderRef?.Tell(new FontIOMessageResponse(activatingDeactivatingServerMessage, true, message));
 
            Become(Idle);
        }

        private void Initilizing(InitilizeFontIOSupervisorSyncActor actor)
        {
            RegisterFontIOResponseMessageToGrpcServer();

            Become(Idle);
        }
        #region private class

        /// <summary>
        /// Private, so only this actor can create and send the init trigger.
        /// </summary>
        private class InitilizeFontIOSupervisorSyncActor
        {
            public InitilizeFontIOSupervisorSyncActor() { }
        }

        #endregion private class


        protected override void PostStop()
        {
            UnRegisterFontIOResponseMessageToGrpcServer();
            base.PostStop();
        }

        public static Props GetProps(ActorSystem actorSystem, IActorRef grpcServerActorRef, IIpcClient ipcFontIOClient)
        {
            return DependencyResolver.For(actorSystem).Props<FontIOSupervisorSyncActor>(grpcServerActorRef, ipcFontIOClient);
        }
    }
}
