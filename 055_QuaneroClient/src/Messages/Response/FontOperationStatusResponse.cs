/*
 * Outgoing IPC message with the fixed type FontOperationStatusResponse; the caller supplies only
 * the data string.
 */
using Quanero.Sharable.Common.ActorMessage.RequestMessage.IpcClient;

namespace Quanero.Client.Messages.Response;

public class FontOperationStatusResponse : SendMessageToServer
{
    private static string type = "FontOperationStatusResponse";

    public FontOperationStatusResponse(string data) : base(type, data)
    {
    }
}
