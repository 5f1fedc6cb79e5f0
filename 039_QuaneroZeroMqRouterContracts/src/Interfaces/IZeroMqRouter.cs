namespace Quanero.ZeroMqRouter.Contracts.Interfaces;

/// <summary>
/// Interface for the ZeroMqRouter service that manages bidirectional communication with Dealer clients via ZeroMQ sockets.
/// </summary>
public interface IZeroMqRouter : IDisposable
{
    /// <summary>
    /// Gets whether the router is currently running.
    /// </summary>
    bool IsRunning { get; }

    /// <summary>
    /// Gets the number of currently connected dealers.
    /// </summary>
    int ConnectedDealerCount { get; }

    /// <summary>
    /// Gets the read-only list of connected dealer identities.
    /// </summary>
    IReadOnlyList<string> ConnectedDealers { get; }

    /// <summary>
    /// Starts the ZeroMQ router on the specified socket path.
    /// </summary>
    /// <param name="socketPath">The socket path to bind to.</param>
    void Start(string? socketPath);

    /// <summary>
    /// Stops the ZeroMQ router.
    /// </summary>
    void Shutdown();

    /// <summary>
    /// Event raised when a dealer disconnects.
    /// </summary>
    event EventHandler<DealerConnectionEventArgs>? DealerDisconnected;

    /// <summary>
    /// Event raised when a dealer connects.
    /// </summary>
    event EventHandler<DealerConnectionEventArgs>? DealerConnected;

    /// <summary>
    /// Event raised when an error occurs in the router.
    /// </summary>
    event EventHandler<RoutingErrorEventArgs>? RoutingError;
}
