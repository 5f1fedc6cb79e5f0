/*
 * Outgoing IPC message with the fixed type LoginStatusResponse; the caller supplies only the data
 * string.
 */
using Quanero.Sharable.Common.ActorMessage.RequestMessage.IpcClient;

namespace Quanero.Client.Messages.Response;

public class LoginStatusResponse : SendMessageToServer
{

    private static string type = "LoginStatusResponse";
    public LoginStatusResponse(string data) : base(type, data)
    {
    }
}
