using Akka.Actor;
using Akka.DependencyInjection;
using Akka.Event;

using Quanero.Shareable.Actors;
using Quanero.Shareable.Contracts.Interfaces;

using Quanero.ZeroMqDealer.Contracts.ActorMessages;
using static Quanero.ZeroMqDealer.Contracts.ActorMessages.ZeroMqMessages;
using Quanero.ZeroMqDealer.Contracts.Factories;
using Quanero.ZeroMqDealer.Contracts.Interfaces;

namespace Quanero.ZeroMqDealer.Actors;

/// <summary>
/// Actor that manages a ZeroMQ Dealer socket.
/// Receives events from the ZeroMQ Router and forwards them to its parent actor.
/// </summary>
/// <remarks>
/// <para>
/// ZeroMQ Dealer acts as a client connecting to ZeroMQ Router.
/// </para>
/// </remarks>
public class ZeroMqDealerActor : PubSubActor
{
    private readonly IZeroMqClient _zeroMqClient;
    private readonly IZeroMqMessageFactory _messageFactory;
    /// <summary>
    /// Captured while the actor context is available; the client's event fires on another thread,
    /// where Self cannot be read.
    /// </summary>
    private readonly IActorRef _self;

    private string _routerSocketPath = string.Empty;

    /// <summary>
    /// Initializes the actor and sets up message handlers and event subscriptions.
    /// </summary>
    /// <remarks>
    /// Subscribes to ZeroMqClient.MessageReceived and configures handlers for StartClient, StopClient, and ZeroMqMessageReceived messages.
    /// </remarks>
    public ZeroMqDealerActor(IZeroMqClient zeroMqClient, IZeroMqMessageFactory messageFactory, IActionActorWrapper actionActorWrapper)
        : base(actionActorWrapper)
    {
        _zeroMqClient = zeroMqClient ?? throw new ArgumentNullException(nameof(zeroMqClient));
        _messageFactory = messageFactory ?? throw new ArgumentNullException(nameof(messageFactory));
        _self = Self;

        // The handler is removed in PostStop, and a restarted instance subscribes again here;
        // leaving the old handler attached would queue every message twice.
        zeroMqClient.MessageReceived += OnMessageReceived;

        ReceiveAsync<StartClient>(HandleStartClient);
        Receive<StopClient>(HandleStopClient);
        Receive<ZeroMqMessageReceived>(HandleZeroMqMessage);
    }

    /// <summary>
    /// Dependency injection factory method to create <see cref="ZeroMqDealerActor"/> instances.
    /// </summary>
    /// <param name="actorSystem">The actor system used to resolve dependencies for the actor.</param>
    /// <returns>
    /// A <see cref="Props"/> instance configured to create <see cref="ZeroMqDealerActor"/> with its required dependencies.
    /// </returns>
    public static Props GetProps(ActorSystem actorSystem)
        => DependencyResolver
            .For(actorSystem)
                .Props<ZeroMqDealerActor>();

    /// <summary>
    /// Because this runs as ReceiveAsync, no other message is processed until the connect
    /// completes, and Sender still refers to the requester after the await.
    /// </summary>
    private async Task HandleStartClient(StartClient msg)
    {
        var failureReported = false;
        try
        {
            _routerSocketPath = msg.SocketPath;

            Logger.Info("Starting ZeroMQ Dealer (Client) - Router: {0}, ClientID: {1}",
                _routerSocketPath, msg.ClientId);

            if (await _zeroMqClient.Connect(_routerSocketPath, msg.ClientId))
            {
                Logger.Info("ZeroMQ Dealer connected successfully to router at {0} - ready for distributed pub/sub", _routerSocketPath);

                Sender
                    .Tell(_messageFactory.CreateClientStarted(_routerSocketPath));

                // Become replaces every handler, so Connected must register again each message the
                // actor still has to handle.
                Become(Connected);
            }
            else
            {
                Logger.Error("Failed to connect ZeroMQ Dealer to router at {0} - Error: {1}", _routerSocketPath, _zeroMqClient.LastError);
                var errorMessage = "Failed to connect ZeroMQ client: " + _zeroMqClient.LastError;

                var innerEx = new InvalidOperationException(errorMessage);

                Sender
                    .Tell(_messageFactory.CreateClientFailed(errorMessage, innerEx));
                failureReported = true;

                throw innerEx;
            }
        }
        catch (Exception ex)
        {
            Logger.Error(ex, "Exception in HandleStartClient");

            if (!failureReported)
                Sender
                    .Tell(_messageFactory.CreateClientFailed(ex.Message, ex));
            // Rethrowing passes the failure to the parent's supervision strategy after the
            // requester has been told.
            throw;
        }
    }

    private void HandleStopClient(StopClient msg)
    {
        _zeroMqClient.Disconnect();
        Logger.Info("ZeroMQ dealer client stopped");
    }

    /// <summary>
    /// The client raises this outside the actor's context, so it only posts to the mailbox.
    /// Exceptions are logged rather than thrown back into the client.
    /// </summary>
    private void OnMessageReceived(object? sender, ZeroMqMessageEventArgs e)
    {
        try
        {
            // The timestamp is taken in UTC on arrival, so it leaves out any time spent waiting in
            // the mailbox.
            var message = _messageFactory
                            .CreateMessageReceived(
                                e.Sender,
                                e.EventType,
                                e.CorrelationId,
                                e.Data,
                                DateTime.UtcNow);

            _self.Tell(message);
        }
        catch (Exception ex)
        {
            Logger.Error(ex, "Exception in OnMessageReceived, CorrelationId: {CorrelationId}", e.CorrelationId ?? "N/A");
        }
    }

    /// <summary>
    /// Processes incoming ZeroMQ messages from the router.
    /// Forwards them to the parent actor for distribution.
    /// </summary>
    private void HandleZeroMqMessage(ZeroMqMessageReceived msg)
    {
        Logger.Debug("[DEALER-ACTOR] Processing message: {0} from {1}", msg.EventType, msg.SenderId);
        Logger.Debug("Correlation ID: {0}", msg.CorrelationId ?? "(none)");
        Logger.Debug("Received At: {0:yyyy-MM-dd HH:mm:ss.fff} UTC", msg.ReceivedAt);
        Logger.Debug("Data Length: {0} bytes", msg.Data?.Length ?? 0);

        Logger.Debug("Full JSON Data:");
        Logger.Debug("{0}", msg.Data ?? "(no data)");

        var forwardMessage = new Shareable.Contracts.Messages.ForwardMessage<ZeroMqMessageReceived>(msg.EventType, msg);

        // The parent is the supervisor, which creates this actor as its child.
        Context
            .Parent
            .Tell(forwardMessage);
    }

    /// <summary>
    /// Connected state - clients receive events from remote peers via router.
    /// </summary>
    private void Connected()
    {
        ReceiveAsync<StartClient>(HandleStartClient);
        Receive<ZeroMqMessageReceived>(HandleZeroMqMessage);
        Receive<StopClient>(HandleStopClient);
    }

    /// <summary>
    /// Cleanup resources when actor stops.
    /// </summary>
    protected override void PostStop()
    {
        _zeroMqClient.MessageReceived -= OnMessageReceived;
        base.PostStop();
    }
}
