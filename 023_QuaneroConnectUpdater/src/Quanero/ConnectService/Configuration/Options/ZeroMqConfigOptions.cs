/*
 * Settings for a ZeroMQ connection: socket path, client id, and router and client startup
 * timeouts, five seconds each by default.
 */
namespace Quanero.ConnectService.Configuration.Options;

public class ZeroMqConfigOptions
{
    public string SocketPath { get; set; } = string.Empty;

    public string ClientId { get; set; } = string.Empty;

    public int RouterStartupTimeOutInSeconds { get; set; } = 5;
    
    public int ClientStartupTimeOutInSeconds { get; set; } = 5;
}
