/*
 * Outgoing IPC message with the fixed type LocalFontStateChangedResponse; the caller supplies only
 * the data string.
 */
using Quanero.Sharable.Common.ActorMessage.RequestMessage.IpcClient;

namespace Quanero.Client.Messages.Response;

public class LocalFontStateChangedResponse : SendMessageToServer
{
    private static string type = "LocalFontStateChangedResponse";

    public LocalFontStateChangedResponse(string data) : base(type, data)
    {
    }
}
