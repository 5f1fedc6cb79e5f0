namespace Quanero.Sharable.Common.ActorMessage.RequestMessage.IpcClient
{
    /// <summary>
    /// A one-way message for the gRPC server the IPC client talks to: Type names it, Data carries
    /// its JSON.
    /// </summary>
    public class SendMessageToServer
    {
        public SendMessageToServer(string type, string data)
        {
            Type = type;
            Data = data;
        }

        public string Type { get; }
        public string Data { get; }
    }

    /// <summary>
    /// Checks that the server answers; with RefreshConnection true the channel is rebuilt first.
    /// </summary>
    public class PingServer
    {
        public PingServer(bool? refreshConnection = null)
        {
            RefreshConnection = refreshConnection;
        }

        public bool? RefreshConnection { get; }
    }
}

namespace Quanero.Sharable.Common.ActorMessage.ResponseMessage.IpcClient
{
    /// <summary>
    /// Whether the message (or ping) reached the server.
    /// </summary>
    public class SendMessageToServerResponse
    {
        public SendMessageToServerResponse(bool status)
        {
            Status = status;
        }

        public bool Status { get; }
    }
}
