using Quanero.Sharable.Common.ActorMessage.RequestMessage.IpcClient;

namespace Quanero.Client.Messages.Response;

/// <summary>
/// Sent to the IPC client with the fixed type "DeactivateAllObleZotatusResponse"; the caller
/// supplies only the data string.
/// </summary>
public class DeactivateAllObleZotatusResponse : SendMessageToServer
{
    private static string type = "DeactivateAllObleZotatusResponse";

    public DeactivateAllObleZotatusResponse(string data) : base(type, data)
    {
    }
}
