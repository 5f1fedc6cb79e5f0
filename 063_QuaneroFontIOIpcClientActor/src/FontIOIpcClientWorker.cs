/*
 * Forwards one IPC message at a time to the server through the injected IPC client and replies to
 * the asking actor with a flag saying whether the send completed. A send that throws is logged and
 * reported as false rather than failing the actor.
 */
using Akka.Actor;
using Akka.DependencyInjection;
using Akka.Event;
using System;
using System.Threading.Tasks;
using Akka.Dispatch;
using Quanero.IpcClient.Interface;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.IpcClient;
using Quanero.Sharable.Common.ActorMessage.ResponseMessage.IpcClient;
using Quanero.Sharable.ApplicationComponentProvider;
using Quanero.Sharable.Common.Abstract;
using Quanero.Sharable.Common.Interface;
using Quanero.Sharable.Common.Message;
using Quanero.Sharable.WrapperInterfaces;

namespace Quanero.FontIOIpcClient.Actor
{
    public class FontIOIpcClientWorker : ReceiveActor
    {
        private readonly IIpcClient ipcFontIOClient;
        private readonly ILoggingAdapter logger = Logging.GetLogger(Context);
        
        public FontIOIpcClientWorker(IIpcClient ipcFontIOClient)
        {
            this.ipcFontIOClient = ipcFontIOClient;

            // ReceiveAsync suspends this actor's mailbox until the handler's task finishes, so
            // sends from one worker never overlap.
            ReceiveAsync<SendMessageToServer>(HandleSendMessage);
        }

        private async Task HandleSendMessage(SendMessageToServer msg)
        {
            bool isSent = false;

            logger.Info($"Sending ipc message of type: {msg.Type}");
            // Any exception from SendMessage is swallowed here, so the actor is not restarted.
            // isSent stays false and the caller still gets a reply.
            try
            {
                await ipcFontIOClient.SendMessage(msg.Type, msg.Data);

                isSent = true;
            }
            catch
            {
                logger.Error($"Error while sending message to server {msg.Type}");
            }

            // Sender is still the original requester after the await, because Akka restores the
            // message context inside ReceiveAsync handlers.
            Sender.Tell(
                new SendMessageToServerResponse(isSent)
            );
        }

        public static Props GetProps(IIpcClient ipcFontIOClient)
        {
            return Props.Create<FontIOIpcClientWorker>(ipcFontIOClient);
        }
    }
}
