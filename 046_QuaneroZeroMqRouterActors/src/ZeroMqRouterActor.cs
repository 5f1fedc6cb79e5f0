/*
 * Wraps a router service as an Akka actor: the constructor subscribes to its dealer-connected,
 * dealer-disconnected and routing-error events and relays each one to the parent actor as a
 * message. Start, stop and status requests call the router service and reply to the sender with
 * messages built by the factory. The socket path from the last start request is the only mutable
 * state and feeds the status replies. PostStop removes the event subscriptions the constructor
 * added.
 */
using System;
using Akka.Actor;
using Akka.Event;
using Quanero.ZeroMqRouter.Contracts.ActorMessages;
using Quanero.ZeroMqRouter.Contracts.Enums;
using Quanero.ZeroMqRouter.Contracts.Factories;
using Quanero.ZeroMqRouter.Contracts.Interfaces;
using ZeroMqRouterMessages = Quanero.ZeroMqRouter.Contracts.ActorMessages.ZeroMqRouterMessages;

namespace Quanero.ZeroMqRouter.Actors
{
    /// <summary>
    /// Actor that wraps ZeroMqRouter and provides Akka.NET actor interface
    /// </summary>
    public class ZeroMqRouterActor : ReceiveActor
    {
        private readonly IZeroMqRouter _zeroMqRouter;
        private readonly IZeroMqRouterMessageFactory _messageFactory;
        /// <summary>
        /// Initialized while the actor is being constructed, so Context is available here.
        /// </summary>
        private readonly ILoggingAdapter _logger = Context.GetLogger();
        private readonly IActorRef _parent;

        /// <summary>
        /// Holds the path from the last successful read of a StartRouter message; stopping the
        /// router does not clear it.
        /// </summary>
        private string _routerSocketPath = string.Empty;

        /// <summary>
        /// Initializes a new instance of the ZeroMqRouterActor class
        /// </summary>
        public ZeroMqRouterActor(IZeroMqRouter zeroMqRouter, IZeroMqRouterMessageFactory messageFactory)
        {
            _zeroMqRouter = zeroMqRouter ?? throw new ArgumentNullException(nameof(zeroMqRouter));
            _messageFactory = messageFactory ?? throw new ArgumentNullException(nameof(messageFactory));
            // The parent is read once and stored, so the event handlers below use this reference
            // rather than Context.
            _parent = Context.Parent;

            // Subscribe to ZeroMQ events
            _zeroMqRouter.DealerConnected += OnDealerConnected;
            // Each subscription here is matched by an unsubscribe in PostStop.
            _zeroMqRouter.DealerDisconnected += OnDealerDisconnected;
            _zeroMqRouter.RoutingError += OnRoutingError;

            // Register message handlers for incoming messages
            Receive<ZeroMqRouterMessages.StartRouter>(HandleStartRouter);
            Receive<ZeroMqRouterMessages.StopRouter>(HandleStopRouter);
            Receive<ZeroMqRouterMessages.GetRouterStatus>(HandleGetRouterStatus);
        }

        #region Event Handlers (Forward to parent)

        private void OnDealerConnected(object sender, DealerConnectionEventArgs e)
        {
            // Tell parent actor about the connection
            _parent.Tell(new DealerConnectionChanged(e.DealerId, DealerStatus.Connected));
        }

        private void OnDealerDisconnected(object sender, DealerConnectionEventArgs e)
        {
            // Tell parent actor about the disconnection
            _parent.Tell(new DealerConnectionChanged(e.DealerId, DealerStatus.Disconnected));
        }

        private void OnRoutingError(object sender, RoutingErrorEventArgs e)
        {
            // Tell parent actor about the error
            _parent.Tell(new RoutingErrorOccurred(
                e.Message,
                e.ErrorCode,
                e.Exception?.Message));
        }

        #endregion

        #region Message Handlers

        private void HandleStartRouter(ZeroMqRouterMessages.StartRouter msg)
        {
            try
            {
                // Socket path must be provided in the message
                _routerSocketPath = msg.SocketPath ?? throw new ArgumentNullException(nameof(msg), "Socket path is required");

                _logger.Info("========================================");
                _logger.Info("Starting ZeroMQ Router");
                _logger.Info("Socket Path: {0}", _routerSocketPath);

                // Start the router
                _zeroMqRouter.Start(_routerSocketPath);

                _logger.Info("Router is now listening for dealer connections");
                _logger.Info("========================================");

                // Send final status
                Sender.Tell(_messageFactory.CreateRouterStarted(
                    _routerSocketPath,
                    _zeroMqRouter.ConnectedDealerCount));
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "FAILED to start ZeroMQ Router");
                _logger.Error("========================================");
                // The failure reply goes out before the rethrow, so the requester still gets an
                // answer when the supervisor restarts or stops this actor.
                Sender.Tell(_messageFactory.CreateRouterFailed(ex.Message, ex));
                throw; // Re-throw to ensure supervisor is notified
            }
        }

        private void HandleStopRouter(ZeroMqRouterMessages.StopRouter msg)
        {
            try
            {
                // Failures during shutdown are only logged: no reply is sent and nothing is
                // rethrown, so the supervisor is not involved.
                _zeroMqRouter.Shutdown();
                _logger.Info("ZeroMqRouterActor stopped router");
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Exception in HandleStopRouter");
            }
        }

        private void HandleGetRouterStatus(ZeroMqRouterMessages.GetRouterStatus msg)
        {
            // Use running state from the router service
            var isRunning = _zeroMqRouter.IsRunning;
            var connectedCount = _zeroMqRouter.ConnectedDealerCount;

            // The path is reported only while running. For example, after a start on one path and
            // then a stop, IsRunning is false, so the reply carries null even though
            // _routerSocketPath still holds that path.
            var status = _messageFactory.CreateRouterStatus(
                isRunning,
                isRunning ? _routerSocketPath : null,
                connectedCount);

            Sender.Tell(status);
            // Unlike the reply, the log line always prints the stored path, even when the router
            // is not running.
            _logger.Info("Router status sent to sender: Running={0}, Socket={1}, Dealers={2}",
                isRunning, _routerSocketPath, connectedCount);
        }

        #endregion

        /// <summary>
        /// Actor cleanup
        /// </summary>
        protected override void PostStop()
        {
            // Unsubscribe from events to prevent memory leaks
            _zeroMqRouter.DealerConnected -= OnDealerConnected;
            _zeroMqRouter.DealerDisconnected -= OnDealerDisconnected;
            _zeroMqRouter.RoutingError -= OnRoutingError;

            // Unsubscribing before calling the base keeps the stopped actor from receiving and
            // relaying further router events.
            base.PostStop();
        }
    }
}
