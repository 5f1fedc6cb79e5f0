/*
 * Outgoing IPC message with the fixed type InstalledFontsStatusResponse; the caller supplies only
 * the data string.
 */
using Quanero.Sharable.Common.ActorMessage.RequestMessage.IpcClient;

namespace Quanero.Client.Messages.Response;

public class InstalledFontsStatusResponse: SendMessageToServer
{
    private static string type = "InstalledFontsStatusResponse";
    public InstalledFontsStatusResponse(string data)
        : base(type, data)
    {
    }
}
