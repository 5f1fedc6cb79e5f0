/*
 * Outgoing IPC message with the fixed type UpdatePluginStatusResponse; the caller supplies only
 * the data string.
 */
using Quanero.Sharable.Common.ActorMessage.RequestMessage.IpcClient;

namespace Quanero.Client.Messages.Response;

public class UpdatePluginStatusResponse:SendMessageToServer
{
    private static string type = "UpdatePluginStatusResponse";
    public UpdatePluginStatusResponse(string data)
        : base(type, data)
    {
    }
}
