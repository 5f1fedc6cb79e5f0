/*
 * Adapts a synchronous ZeroMqClient to IZeroMqClient, exposing an awaitable Connect and an event
 * for incoming messages. Connect replaces any existing client, hooks OnMessageReceived as its
 * receive callback, then connects and registers it. SendEvent checks that the correlation ID
 * parses as a GUID and wraps the payload in a fire-and-forget message. Each received message
 * becomes event args through the factory and is raised on MessageReceived. A single _clientLock
 * guards the _client reference and ClientId across all members, and teardown always detaches the
 * callback before disposing the client.
 */
using Microsoft.Extensions.Logging;
using Quanero.ZeroMqDealer.Contracts.Factories;
using Quanero.ZeroMqDealer.Contracts.Interfaces;
using PelleMex.ZeroMqClient.Wrappers;

namespace Quanero.ZeroMqDealer.Core;

/// <summary>
/// Implementation of IZeroMqClient using PelleMex.ZeroMqClient.
/// Wraps the synchronous ZeroMqClient in async operations and provides event-based message receiving.
/// </summary>
public class ZeroMqClientAdapter : IZeroMqClient
{
    /// <summary>
    /// Guards _client and ClientId. SendEvent reads IsConnected while holding it, which works
    /// because System.Threading.Lock allows the same thread to enter it again.
    /// </summary>
    private readonly Lock _clientLock = new();

    private ZeroMqClient? _client;
    private bool _disposed;
    private readonly IZeroMqMessageFactory _messageFactory;
    private readonly ILogger<ZeroMqClientAdapter> _logger;
    /// <summary>
    /// Sent as the source field of every outgoing message, whatever the clientId is.
    /// </summary>
    private const string ClientSource = "MT_BG_SERVICE";

    public event EventHandler<ZeroMqMessageEventArgs>? MessageReceived;

    /// <summary>
    /// Gets the client ID for this connection.
    /// </summary>
    public string ClientId { get; private set; } = string.Empty;

    /// <summary>
    /// Initializes a new instance of ZeroMqClientAdapter.
    /// </summary>
    public ZeroMqClientAdapter(IZeroMqMessageFactory messageFactory, ILogger<ZeroMqClientAdapter> logger)
    {
        _messageFactory = messageFactory ?? throw new ArgumentNullException(nameof(messageFactory));
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));

        _logger.LogInformation("ZeroMqClientAdapter created");
    }

    /// <inheritdoc />
    public bool IsConnected
    {
        get
        {
            using (_clientLock.EnterScope())
            {
                return _client?.IsConnected ?? false;
            }
        }
    }

    /// <inheritdoc />
    public string LastError
    {
        get
        {
            using (_clientLock.EnterScope())
            {
                return _client?.LastError ?? string.Empty;
            }
        }
    }

    /// <inheritdoc />
    public Task<bool> Connect(string socketPath, string clientId)
    {
        try
        {
            bool result;
            using (var scope = _clientLock.EnterScope())
            {
                // Dispose of old client if it exists
                if (_client != null)
                {
                    // Detaching first stops the old client from routing further messages into
                    // OnMessageReceived while it is disposed.
                    _client.SetReceiveCallback(null);
                    _client.Dispose();
                }

                _client = new ZeroMqClient(clientId);
                _client.SetReceiveCallback(OnMessageReceived);
                ClientId = clientId;
            }

            // Connect returns a bool rather than throwing on an ordinary failure, and LastError
            // explains it. Exceptions are caught below.
            result = _client.Connect(socketPath);

            if (result)
            {
                // Registration runs only after a successful connect, and it uses the fixed
                // "client" string, not clientId.
                _client.RegisterClient("client");
                _logger.LogInformation("ZeroMQ client connected and registered as {ClientId} to {SocketPath}", clientId, socketPath);
            }
            else
            {
                _logger.LogError("Failed to connect ZeroMQ client {ClientId}: {Error}", clientId, _client.LastError);
            }

            // All work is synchronous, so an already-completed task is returned.
            return Task.FromResult(result);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Exception connecting ZeroMQ client {ClientId}", clientId);
            // Connect never throws. Any exception becomes a false result, and _client may be left
            // assigned but not connected.
            return Task.FromResult(false);
        }
    }

    /// <inheritdoc />
    public void Disconnect()
    {
        using var scope = _clientLock.EnterScope();

        if (_client != null)
        {
            _logger.LogInformation("Disconnecting ZeroMQ client");

            _client.SetReceiveCallback(null);
            _client.Disconnect();
            _client.Dispose();

            _client = null;
            // Resetting ClientId keeps it empty whenever there is no client.
            ClientId = string.Empty;
        }
    }

    /// <inheritdoc />
    public bool SendEvent(string target, string eventType, string data, string correlationId)
    {
        using var scope = _clientLock.EnterScope();

        // Returns false rather than throwing when there is no client or it reports not connected.
        if (_client == null || !IsConnected)
        {
            _logger.LogWarning("Cannot send event {EventType}: client not connected, CorrelationId: {CorrelationId}", eventType, correlationId);
            return false;
        }

        try
        {
            // Validate correlation ID format
            if (!IsValidCorrelationId(correlationId))
            {
                _logger.LogWarning("Invalid correlation ID format: {CorrelationId}. Must be a valid GUID.", correlationId);
                return false;
            }

            // Handle empty or null data by providing minimal valid JSON
            var dataToSend = string.IsNullOrEmpty(data) ? "{}" : data;

            var message = new PelleMex.ZeroMqClient.ZmqFireAndForgetMessage(
                eventType,
                ClientSource,
                dataToSend,
                correlationId);

            var result = _client.SendEvent(target, message);

            _logger.LogDebug("Sent {EventType} to {Target} (CorrelationId: {CorrelationId}, Result: {Result})", eventType, target, correlationId, result);

            return result;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Exception sending {EventType} to {Target}, CorrelationId: {CorrelationId}", eventType, target, correlationId ?? "N/A");
            // Exceptions from building or sending the message are logged and reported as false.
            return false;
        }
    }

    /// <summary>
    /// Validates that a correlation ID is a valid GUID format.
    /// </summary>
    private static bool IsValidCorrelationId(string correlationId)
    {
        // Null or empty is rejected before parsing. Guid.TryParse also accepts braced or dash-free
        // forms, so "abc" fails while any parseable GUID passes.
        return !string.IsNullOrEmpty(correlationId) && Guid.TryParse(correlationId, out _);
    }

    /// <summary>
    /// Handles messages received from the ZeroMQ framework.
    /// Raises the MessageReceived event for subscribers.
    /// </summary>
    private void OnMessageReceived(string sender, string eventType, string correlationId, PelleMex.ZeroMqClient.ReceivedMessage message)
    {
        // Exceptions, including those from subscriber handlers, are logged here so they never
        // propagate back into the client's receive callback.
        try
        {
            var messageData = message.Data;
            _logger.LogDebug("Received {EventType} from {Sender} (CorrelationId: {CorrelationId})", eventType, sender, correlationId);

            // Create event args with the received message
            var args = _messageFactory.CreateMessageEventArgs(sender, eventType, messageData, correlationId);

            // Raise the event
            MessageReceived?.Invoke(this, args);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Exception processing {EventType} from {Sender}, CorrelationId: {CorrelationId}", eventType, sender, correlationId ?? "N/A");
        }
    }

    /// <inheritdoc />
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
        // Repeated Dispose calls return early, so Disconnect runs at most once through this path.
        if (_disposed)
            return;

        if (disposing)
        {
            _logger.LogInformation("Disposing ZeroMqClientAdapter");

            // Only the explicit Dispose path tears down the managed client. The finalizer passes
            // false and skips it.
            Disconnect();
        }

        _disposed = true;
    }

    ~ZeroMqClientAdapter()
    {
        Dispose(false);
    }
}
