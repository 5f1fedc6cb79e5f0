/*
 * Outgoing IPC message with the fixed type FetchPluginStatusResponse; the caller supplies only the
 * data string.
 */
using Quanero.Sharable.Common.ActorMessage.RequestMessage.IpcClient;

namespace Quanero.Client.Messages.Response;

public class FetchPluginStatusResponse:SendMessageToServer
{
    private static string type = "FetchPluginStatusResponse";
    public FetchPluginStatusResponse(string data)
        : base(type, data)
    {
    }
}
