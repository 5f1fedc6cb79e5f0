/*
 * Builds the three router status messages. Each method passes its arguments straight into the
 * matching ZeroMqRouterMessages constructor and adds no checks or defaults.
 */
using System;
using Quanero.ZeroMqRouter.Contracts.ActorMessages;
using Quanero.ZeroMqRouter.Contracts.Factories;

namespace Quanero.ZeroMqRouter.Core.Factories;

/// <summary>
/// Factory implementation for creating ZeroMqRouter actor messages.
/// </summary>
public class ZeroMqRouterMessageFactory : IZeroMqRouterMessageFactory
{
    /// <inheritdoc/>
    public ZeroMqRouterMessages.RouterStarted CreateRouterStarted(
        string socketPath,
        int connectedDealerCount)
    {
        // Socket path and dealer count are passed in the order the message constructor takes them,
        // and neither is validated here.
        return new ZeroMqRouterMessages.RouterStarted(
            socketPath,
            connectedDealerCount);
    }

    /// <inheritdoc/>
    public ZeroMqRouterMessages.RouterFailed CreateRouterFailed(
        string errorMessage,
        Exception? exception = null)
    {
        // The exception stays null when the caller supplies only a text, so a consumer may receive
        // a failure with no exception attached.
        return new ZeroMqRouterMessages.RouterFailed(
            errorMessage,
            exception);
    }

    /// <inheritdoc/>
    public ZeroMqRouterMessages.RouterStatus CreateRouterStatus(
        bool isRunning,
        string socketPath,
        int connectedDealerCount)
    {
        return new ZeroMqRouterMessages.RouterStatus(
            isRunning,
            socketPath,
            connectedDealerCount);
    }
}
