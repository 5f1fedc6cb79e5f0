using Quanero.ZeroMqRouter.Contracts.ActorMessages;

namespace Quanero.ZeroMqRouter.Contracts.Factories;

/// <summary>
/// Factory interface for creating ZeroMQ Router response messages.
/// </summary>
public interface IZeroMqRouterMessageFactory
{
    /// <summary>
    /// Creates a RouterStarted message.
    /// </summary>
    /// <param name="socketPath">The socket path the router is listening on.</param>
    /// <param name="connectedDealerCount">The number of connected dealers.</param>
    /// <returns>A RouterStarted message.</returns>
    ZeroMqRouterMessages.RouterStarted CreateRouterStarted(string socketPath, int connectedDealerCount);

    /// <summary>
    /// Creates a RouterFailed message.
    /// </summary>
    /// <param name="errorMessage">The error message.</param>
    /// <param name="exception">The exception, if any.</param>
    /// <returns>A RouterFailed message.</returns>
    ZeroMqRouterMessages.RouterFailed CreateRouterFailed(string errorMessage, Exception? exception = null);

    /// <summary>
    /// Creates a RouterStatus message.
    /// </summary>
    /// <param name="isRunning">Whether the router is running.</param>
    /// <param name="socketPath">The socket path.</param>
    /// <param name="connectedDealerCount">The number of connected dealers.</param>
    /// <returns>A RouterStatus message.</returns>
    ZeroMqRouterMessages.RouterStatus CreateRouterStatus(bool isRunning, string? socketPath, int connectedDealerCount);
}
