using System.Collections.Concurrent;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.Json;
using PelleMex.ZeroMqClient;
using DealerClient = PelleMex.ZeroMqClient.Wrappers.ZeroMqClient;

namespace Service.Tests.Support;

/// <summary>One event a dealer received: sender, event name, JSON data (frame 3's data field), correlation id.</summary>
public sealed record Reply(string Sender, string EventType, string Data, string CorrelationId)
{
    /// <summary>The data parsed as JSON.</summary>
    public JsonElement Json => JsonDocument.Parse(Data).RootElement;

    public override string ToString() => $"{EventType} from {Sender} [{CorrelationId}]: {Data}";
}

/// <summary>
/// A ZeroMQ dealer on 005's client (PelleMex.ZeroMqClient.Wrappers.ZeroMqClient): connects to the
/// service's router and registers (CLIENT_REGISTER → ROUTER_ACK), retrying while the router does not
/// answer. <see cref="Request"/> sends an event (default target MT_BG_SERVICE) with a new GUID
/// correlation id and returns the event that comes back with the same id. Everything received is in
/// <see cref="Received"/>; <see cref="WaitFor"/> waits for an event by condition.
/// </summary>
public sealed class Dealer : IDisposable
{
    private readonly DealerClient _client;
    private readonly ConcurrentQueue<Reply> _received = new();
    private readonly ConcurrentDictionary<string, TaskCompletionSource<Reply>> _waiting = new();

    public Dealer(string endpoint, string identity)
    {
        Identity = identity;
        var deadline = DateTime.UtcNow.AddSeconds(30);
        while (true)
        {
            _client = new DealerClient(identity);
            _client.SetReceiveCallback(OnReceived);
            if (_client.Connect(endpoint))
            {
                // The router may still be binding, or may not yet have let go of an earlier peer of
                // the same identity (it then drops this connection): a new socket is tried after 2 s.
                var attemptEnd = DateTime.UtcNow.AddSeconds(2);
                while (DateTime.UtcNow < deadline && DateTime.UtcNow < attemptEnd && !_client.RegisterClient())
                {
                    Thread.Sleep(100);
                }

                if (_client.IsRegistered) return;
            }

            string error = _client.LastError;
            _client.Dispose();
            if (DateTime.UtcNow > deadline) throw new InvalidOperationException($"{identity}: no ROUTER_ACK from {endpoint}: {error}");
            Thread.Sleep(200);
        }
    }

    public string Identity { get; }

    public IReadOnlyList<Reply> Received => _received.ToArray();

    /// <summary>Sends without waiting; data is a JSON string or an object serialized to JSON.</summary>
    public string Send(string eventType, object? data = null, string target = ServiceFixture.ServiceId, string? correlationId = null)
    {
        correlationId ??= Guid.NewGuid().ToString();
        string json = data as string ?? JsonSerializer.Serialize(data ?? new { });
        if (!_client.SendEvent(target, new ZmqFireAndForgetMessage(eventType, Identity, json, correlationId)))
        {
            throw new InvalidOperationException($"{Identity}: sending {eventType} failed: {_client.LastError}");
        }

        return correlationId;
    }

    /// <summary>Sends the event and returns the one that comes back with the same correlation id.</summary>
    public Reply Request(string eventType, object? data = null, string target = ServiceFixture.ServiceId, TimeSpan? timeout = null)
    {
        string correlationId = Guid.NewGuid().ToString();
        var waiter = _waiting.GetOrAdd(correlationId, _ => new TaskCompletionSource<Reply>(TaskCreationOptions.RunContinuationsAsynchronously));
        Send(eventType, data, target, correlationId);
        try
        {
            if (!waiter.Task.Wait(timeout ?? TimeSpan.FromSeconds(20)))
            {
                throw new TimeoutException($"{Identity}: no reply to {eventType} [{correlationId}]; received: {string.Join(" | ", Received)}");
            }

            return waiter.Task.Result;
        }
        finally
        {
            _waiting.TryRemove(correlationId, out _);
        }
    }

    /// <summary>Waits for a received event (earlier ones count) matching the condition.</summary>
    public Reply WaitFor(Func<Reply, bool> condition, TimeSpan? timeout = null)
    {
        var deadline = DateTime.UtcNow + (timeout ?? TimeSpan.FromSeconds(20));
        while (true)
        {
            var found = _received.FirstOrDefault(condition);
            if (found is not null) return found;
            if (DateTime.UtcNow > deadline) throw new TimeoutException($"{Identity}: expected event not received; received: {string.Join(" | ", Received)}");
            Thread.Sleep(50);
        }
    }

    private void OnReceived(string sender, string eventType, string correlationId, ReceivedMessage message)
    {
        var reply = new Reply(sender, eventType, message.Data, correlationId);
        _received.Enqueue(reply);
        if (_waiting.TryGetValue(correlationId, out var waiter)) waiter.TrySetResult(reply);
    }

    public void Dispose() => _client.Dispose();
}

/// <summary>
/// A dealer socket straight on libzmq (libzmq.so.5) for frames 005's client will not send (e.g. an
/// empty body). <see cref="Send"/> sends the frames as given; <see cref="Receive"/> returns the next
/// multipart message. <see cref="Message"/> builds the protobuf Message frame (suitcase.zeromq.v2)
/// and <see cref="DataOf"/> reads its data field back.
/// </summary>
public sealed class RawDealer : IDisposable
{
    private const int ZmqDealer = 5, ZmqIdentity = 5, ZmqRcvMore = 13, ZmqRcvTimeo = 27, ZmqLinger = 17, ZmqSndMore = 2;
    private readonly IntPtr _context;
    private readonly IntPtr _socket;

    public RawDealer(string endpoint, string identity)
    {
        _context = zmq_ctx_new();
        _socket = zmq_socket(_context, ZmqDealer);
        byte[] id = Encoding.UTF8.GetBytes(identity);
        SetOption(ZmqIdentity, id);
        SetOption(ZmqLinger, BitConverter.GetBytes(0));
        if (zmq_connect(_socket, endpoint) != 0) throw new InvalidOperationException("zmq_connect failed: " + zmq_errno());
    }

    public void Send(params byte[][] frames)
    {
        for (int i = 0; i < frames.Length; i++)
        {
            if (zmq_send(_socket, frames[i], frames[i].Length, i < frames.Length - 1 ? ZmqSndMore : 0) < 0)
            {
                throw new InvalidOperationException("zmq_send failed: " + zmq_errno());
            }
        }
    }

    /// <summary>The next multipart message, or null when nothing comes within the timeout.</summary>
    public List<byte[]>? Receive(TimeSpan timeout)
    {
        SetOption(ZmqRcvTimeo, BitConverter.GetBytes((int)timeout.TotalMilliseconds));
        var frames = new List<byte[]>();
        var buffer = new byte[1 << 20];
        while (true)
        {
            int size = zmq_recv(_socket, buffer, buffer.Length, 0);
            if (size < 0) return frames.Count == 0 ? null : throw new InvalidOperationException("zmq_recv failed: " + zmq_errno());
            frames.Add(buffer[..Math.Min(size, buffer.Length)]);
            var more = new byte[4];
            int length = 4;
            var handle = GCHandle.Alloc(more, GCHandleType.Pinned);
            try { zmq_getsockopt(_socket, ZmqRcvMore, handle.AddrOfPinnedObject(), ref length); }
            finally { handle.Free(); }
            if (BitConverter.ToInt32(more) == 0) return frames;
        }
    }

    /// <summary>Receives until a message whose correlation frame (the last) equals the id.</summary>
    public List<byte[]>? ReceiveFor(string correlationId, TimeSpan timeout)
    {
        var deadline = DateTime.UtcNow + timeout;
        while (DateTime.UtcNow < deadline)
        {
            var frames = Receive(deadline - DateTime.UtcNow);
            if (frames is not null && Encoding.UTF8.GetString(frames[^1]) == correlationId) return frames;
        }

        return null;
    }

    /// <summary>The protobuf Message: eventType=1, source=2, data=3, correlationId=4 (strings).</summary>
    public static byte[] Message(string eventType, string source, string data, string correlationId)
    {
        var bytes = new List<byte>();
        void Field(int number, string value)
        {
            byte[] v = Encoding.UTF8.GetBytes(value);
            bytes.Add((byte)(number << 3 | 2));
            uint length = (uint)v.Length;
            while (length >= 0x80) { bytes.Add((byte)(length | 0x80)); length >>= 7; }
            bytes.Add((byte)length);
            bytes.AddRange(v);
        }

        Field(1, eventType);
        Field(2, source);
        Field(3, data);
        Field(4, correlationId);
        return bytes.ToArray();
    }

    /// <summary>The data field (3) of a protobuf Message frame.</summary>
    public static string DataOf(byte[] message)
    {
        int i = 0;
        while (i < message.Length)
        {
            int tag = message[i++];
            int length = 0, shift = 0;
            while (true) { byte b = message[i++]; length |= (b & 0x7f) << shift; shift += 7; if (b < 0x80) break; }
            if (tag >> 3 == 3) return Encoding.UTF8.GetString(message, i, length);
            i += length;
        }

        return "";
    }

    private void SetOption(int option, byte[] value)
    {
        var handle = GCHandle.Alloc(value, GCHandleType.Pinned);
        try { zmq_setsockopt(_socket, option, handle.AddrOfPinnedObject(), value.Length); }
        finally { handle.Free(); }
    }

    public void Dispose()
    {
        zmq_close(_socket);
        zmq_ctx_destroy(_context);
    }

    private const string Lib = "libzmq.so.5";
    [DllImport(Lib)] private static extern IntPtr zmq_ctx_new();
    [DllImport(Lib)] private static extern int zmq_ctx_destroy(IntPtr context);
    [DllImport(Lib)] private static extern IntPtr zmq_socket(IntPtr context, int type);
    [DllImport(Lib)] private static extern int zmq_close(IntPtr socket);
    [DllImport(Lib)] private static extern int zmq_connect(IntPtr socket, [MarshalAs(UnmanagedType.LPStr)] string endpoint);
    [DllImport(Lib)] private static extern int zmq_setsockopt(IntPtr socket, int option, IntPtr value, int length);
    [DllImport(Lib)] private static extern int zmq_getsockopt(IntPtr socket, int option, IntPtr value, ref int length);
    [DllImport(Lib)] private static extern int zmq_send(IntPtr socket, byte[] buffer, int length, int flags);
    [DllImport(Lib)] private static extern int zmq_recv(IntPtr socket, byte[] buffer, int length, int flags);
    [DllImport(Lib)] private static extern int zmq_errno();
}
