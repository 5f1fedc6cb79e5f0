/*
 * Request carrying a socket path, and a reply with a success flag and optional error text.
 */
namespace Quanero.ConnectService.Actors.Messages;

public static class HelperServiceManagerMessages
{
    public sealed record InitHelperService(string SocketPath);
    public sealed record InitHelperServiceResponse(bool Success, string? ErrorMessage = null);
}
