using System.Collections.Concurrent;
using System.Text.Json;
using Microsoft.Extensions.Logging.Abstractions;
using PelleMex.ZeroMqClient;
using Quanero.ZeroMqRouter.Core;
using DealerClient = PelleMex.ZeroMqClient.Wrappers.ZeroMqClient;

namespace Updater.Tests.Support;

/// <summary>One event a peer received: event name, JSON data, correlation id.</summary>
public sealed record BusEvent(string EventType, string Data, string CorrelationId)
{
    public JsonElement Json => JsonDocument.Parse(Data).RootElement;
}

/// <summary>
/// The router the service binds (016's adapter over 078) on a temp ipc endpoint, with dealer peers
/// (005's client) standing in for the service (MT_BG_SERVICE) and the tray client (MT_TRAY_CLIENT).
/// </summary>
public sealed class ZmqBus : IDisposable
{
    private readonly ZeroMqRouterAdapter _router;
    private readonly string _dir;

    public ZmqBus()
    {
        _dir = Path.Combine(Path.GetTempPath(), "updtest-" + Guid.NewGuid().ToString("N")[..8]);
        Directory.CreateDirectory(_dir);
        Endpoint = $"ipc://{_dir}/router.sock";
        _router = new ZeroMqRouterAdapter(NullLogger<ZeroMqRouterAdapter>.Instance, NullLoggerFactory.Instance);
        _router.Start(Endpoint);
        Service = new ZmqPeer("MT_BG_SERVICE", Endpoint);
        Tray = new ZmqPeer("MT_TRAY_CLIENT", Endpoint);
    }

    public string Endpoint { get; }

    /// <summary>Answers the updater's requests as the service does; records everything.</summary>
    public ZmqPeer Service { get; }

    public ZmqPeer Tray { get; }

    public void Dispose()
    {
        Service.Dispose();
        Tray.Dispose();
        _router.Shutdown();
        _router.Dispose();
        try { Directory.Delete(_dir, recursive: true); } catch (IOException) { }
    }
}

public sealed class ZmqPeer : IDisposable
{
    private readonly DealerClient _client;
    private readonly string _identity;
    private readonly ConcurrentQueue<BusEvent> _received = new();

    public ZmqPeer(string identity, string endpoint)
    {
        _identity = identity;
        _client = new DealerClient(identity);
        _client.SetReceiveCallback(OnReceived);
        if (!_client.Connect(endpoint))
        {
            throw new InvalidOperationException($"{identity}: connect failed: {_client.LastError}");
        }

        // The router may still be binding: registration is retried until it acknowledges.
        var deadline = DateTime.UtcNow.AddSeconds(30);
        while (!_client.RegisterClient())
        {
            if (DateTime.UtcNow > deadline)
            {
                throw new InvalidOperationException($"{identity}: no ROUTER_ACK: {_client.LastError}");
            }
        }
    }

    /// <summary>Answers a request event with the JSON returned here (null: no answer).</summary>
    public Func<string, string, string?> Responder { get; set; } = (_, _) => null;

    public IReadOnlyList<BusEvent> Received => _received.ToArray();

    public IReadOnlyList<BusEvent> Of(string eventType) => _received.Where(e => e.EventType == eventType).ToArray();

    public void Clear() => _received.Clear();

    private void OnReceived(string sender, string eventType, string correlationId, ReceivedMessage message)
    {
        _received.Enqueue(new BusEvent(eventType, message.Data, correlationId));
        string? answer = Responder(eventType, message.Data);
        if (answer is not null)
        {
            // The updater's dealer identity (ZeroMqConfiguration:ClientId).
            _client.SendEvent("MT_BG_UPDATER", new ZmqFireAndForgetMessage(eventType + "_RESPONSE", _identity, answer, correlationId));
        }
    }

    public void Dispose()
    {
        _client.Dispose();
    }
}
