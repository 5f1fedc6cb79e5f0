namespace Quanero.ZeroMqRouter.Contracts.ActorMessages;

/// <summary>
/// Actor messages for the ZeroMQ Router service.
/// </summary>
public static class ZeroMqRouterMessages
{
    /// <summary>
    /// Message to start the ZeroMQ router.
    /// </summary>
    public sealed record StartRouter(string? SocketPath = null);

    /// <summary>
    /// Message to stop the ZeroMQ router.
    /// </summary>
    public sealed record StopRouter();

    /// <summary>
    /// Response message indicating the router has started.
    /// </summary>
    /// <param name="SocketPath">The socket path the router is listening on.</param>
    /// <param name="ConnectedDealerCount">The number of dealers currently connected.</param>
    public sealed record RouterStarted(string SocketPath, int ConnectedDealerCount);

    /// <summary>
    /// Response message indicating the router failed to start or encountered an error.
    /// </summary>
    /// <param name="Error">The error message.</param>
    /// <param name="Exception">The exception, if any.</param>
    public sealed record RouterFailed(string Error, Exception? Exception = null);

    /// <summary>
    /// Response message indicating the router has stopped.
    /// </summary>
    public sealed record RouterStopped();

    /// <summary>
    /// Message to query the router status.
    /// </summary>
    public sealed record GetRouterStatus();

    /// <summary>
    /// Response message with the current router status.
    /// </summary>
    /// <param name="IsRunning">Whether the router is currently running.</param>
    /// <param name="SocketPath">The socket path the router is listening on (if running).</param>
    /// <param name="ConnectedDealerCount">The number of dealers currently connected.</param>
    public sealed record RouterStatus(bool IsRunning, string? SocketPath, int ConnectedDealerCount);
}
