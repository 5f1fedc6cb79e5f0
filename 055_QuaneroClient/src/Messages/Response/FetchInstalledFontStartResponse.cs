/*
 * Outgoing IPC message whose fixed type, FetchInstalledFontCanStartResponse, differs from the
 * class name; callers pass only data.
 */
using Quanero.Sharable.Common.ActorMessage.RequestMessage.IpcClient;

namespace Quanero.Client.Messages.Response;

public class FetchInstalledFontStartResponse : SendMessageToServer
{
    private static string type = "FetchInstalledFontCanStartResponse";

    public FetchInstalledFontStartResponse(string data) : base(type, data)
    {
    }
}
