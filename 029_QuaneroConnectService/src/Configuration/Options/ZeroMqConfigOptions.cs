/*
 * Holds ZeroMQ settings: socket path, client id, and router and client startup timeouts, each
 * defaulting to 5 seconds.
 */
namespace Quanero.ConnectService.Configuration.Options;

public class ZeroMqConfigOptions
{
    public string SocketPath { get; set; } = string.Empty;
    public string ClientId { get; set; } = string.Empty;
    public int RouterStartupTimeOutInSeconds { get; set; } = 5;
    public int ClientStartupTimeOutInSeconds { get; set; } = 5;
}
