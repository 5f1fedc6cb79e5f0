/*
 * Contract for a client that sends typed string messages and pings its server.
 */
namespace Quanero.IpcClient.Interface;

public interface IIpcClient
{
    Task SendMessage(string type, string data);
    Task PingServer(bool? refreshConnection);
}
