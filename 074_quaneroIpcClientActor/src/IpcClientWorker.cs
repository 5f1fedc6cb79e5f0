/*
 * Runs IPC calls to the server inside an actor and answers each request with a success flag. Send
 * and ping requests each await the client, catch any exception, log a warning, and reply to the
 * sender with a SendMessageToServerResponse that is true only if the call completed.
 */
using Akka.Actor;
using Akka.Event;
using Quanero.IpcClient.Interface;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.IpcClient;
using Quanero.Sharable.Common.ActorMessage.ResponseMessage.IpcClient;

namespace quanero.IpcClientActor;

public class IpcClientWorker :ReceiveActor
{

    private readonly IIpcClient ipcClient;
    private readonly ILoggingAdapter logger = Context.GetLogger();
    
    public IpcClientWorker(IIpcClient ipcClient)
    {
        this.ipcClient = ipcClient;
        ReceiveAsync<SendMessageToServer>(HandleSendMessage);
        ReceiveAsync<PingServer>(PingServer);
        
    }

    private async Task HandleSendMessage(SendMessageToServer msg)
    {
        var isSent = false;
        logger.Info("Sending ipc message of type: "+msg.Type);
        try
        {
            await ipcClient.SendMessage(msg.Type, msg.Data);
            isSent = true;
        }
        catch 
        {
            logger.Warning("Error while sending message to server "+msg.Type);
        }
        
        // ReceiveAsync holds further messages until this task finishes, so Sender after the await
        // is still the requester; false means the client threw.
        Sender.Tell(new SendMessageToServerResponse(isSent));

    }
    
    private async Task PingServer(PingServer msg)
    {
        var isSent = false;
        try
        {
            await ipcClient.PingServer(msg.RefreshConnection);
            isSent = true;
        }
        catch (Exception e)
        {
            logger.Warning("Error while Ping Sever",e);
        }
        
        // Pings reply with the same response type as sends, so askers read one flag either way.
        Sender.Tell(new SendMessageToServerResponse(isSent));

    }

    public static Props GetProps(IIpcClient IpcClient) =>
        Props.Create<IpcClientWorker>(IpcClient);
}
