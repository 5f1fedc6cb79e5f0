using System.Text.Json.Serialization;

namespace PelleMex.ZeroMqClient.Config;

/// <summary>
/// ZeroMQ section of the client configuration.
/// </summary>
public class ZeroMqConfig
{
    [JsonPropertyName("connection")]
    public ConnectionConfig Connection { get; set; } = new();
}

/// <summary>
/// DEALER socket settings applied by ZeroMqClient when it creates its socket.
/// </summary>
public class ConnectionConfig
{
    /// <summary>
    /// Used when Connect is given no endpoint.
    /// </summary>
    [JsonPropertyName("endpoint")]
    public string Endpoint { get; set; } = "ipc:///tmp/zeromq_router.sock";

    /// <summary>
    /// Also bounds how long the receive loop takes to notice cancellation (StopReceiveLoop waits 3 s).
    /// </summary>
    [JsonPropertyName("receive_timeout_ms")]
    public int ReceiveTimeoutMs { get; set; } = 1000;

    [JsonPropertyName("send_timeout_ms")]
    public int SendTimeoutMs { get; set; } = 1000;

    [JsonPropertyName("send_hwm")]
    public int SendHwm { get; set; } = 1000;

    [JsonPropertyName("receive_hwm")]
    public int ReceiveHwm { get; set; } = 1000;
}
