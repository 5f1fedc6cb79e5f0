// Stands in for the PubNub real-time network, in the HTTP shape the PubnubApi replacement
// (stubs/PubnubApi) uses:
//   GET  /time/0                                          -> [<timetoken>]
//   GET  /v2/subscribe/{subKey}/{channels}/0?tt=&uuid=     long poll: tt=0 answers at once with the
//        current timetoken; otherwise holds until a message newer than tt is on one of the channels
//        (or 280 s pass) -> {"t":{"t":"<tt>"},"m":[{"c":channel,"d":payload,"e":0|1}]}
//   POST /publish/{pubKey}/{subKey}/0/{channel}/0         body: JSON payload -> [1,"Sent","<tt>"]
//   POST /signal/{pubKey}/{subKey}/0/{channel}/0          same, delivered as a signal (e=1)
//   GET  /publish|signal/{pubKey}/{subKey}/0/{channel}/0/{payload}  the same with the payload in the path
//   POST /test/pubnub/user/{userId}[?signal=false]        test hook: sends the body to the user's
//        channel (the seed's UserChannelFormat, e.g. MTC{userId}) as a signal (default) or message
// Messages are kept per channel (the last 1000 of each).
using System.Text;
using System.Text.Json;

namespace ServerStandIn;

public sealed class PubNubService
{
    private sealed record Envelope(string Channel, long Timetoken, JsonElement Payload, bool IsSignal);

    private static readonly TimeSpan HoldTime = TimeSpan.FromSeconds(280);
    private readonly object _gate = new();
    private readonly Dictionary<string, List<Envelope>> _channels = [];
    private readonly StandInState _state;
    private TaskCompletionSource _changed = new(TaskCreationOptions.RunContinuationsAsynchronously);
    private long _lastTimetoken;

    public PubNubService(StandInState state) => _state = state;

    /// <summary>Timetokens are 100-ns ticks since the Unix epoch, strictly rising.</summary>
    private long NextTimetoken()
    {
        long now = (DateTimeOffset.UtcNow.Ticks - DateTimeOffset.UnixEpoch.Ticks);
        _lastTimetoken = Math.Max(now, _lastTimetoken + 1);
        return _lastTimetoken;
    }

    /// <summary>The stand-in serves one key set: channels are shared by every subscribe key.</summary>
    private static string Key(string subKey, string channel) => channel;

    public long Publish(string subKey, string channel, JsonElement payload, bool isSignal)
    {
        TaskCompletionSource changed;
        long timetoken;
        lock (_gate)
        {
            timetoken = NextTimetoken();
            if (!_channels.TryGetValue(Key(subKey, channel), out List<Envelope>? list))
            {
                _channels[Key(subKey, channel)] = list = [];
            }

            list.Add(new Envelope(channel, timetoken, payload.Clone(), isSignal));
            if (list.Count > 1000)
            {
                list.RemoveAt(0);
            }

            changed = _changed;
            _changed = new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously);
        }

        changed.TrySetResult();
        return timetoken;
    }

    public void Map(WebApplication app)
    {
        app.MapGet("/time/0", () => Results.Text($"[{CurrentTimetoken()}]", "application/json"));

        app.MapGet("/v2/subscribe/{subKey}/{channels}/0", async (string subKey, string channels, HttpContext http) =>
        {
            long.TryParse(http.Request.Query["tt"], out long tt);
            string[] names = channels.Split(',', StringSplitOptions.RemoveEmptyEntries).Select(Uri.UnescapeDataString).ToArray();
            lock (_gate)
            {
                foreach (string name in names)
                {
                    _channels.TryAdd(Key(subKey, name), []);
                }
            }

            if (tt == 0)
            {
                return Subscribed(CurrentTimetoken(), []);
            }

            using var cts = CancellationTokenSource.CreateLinkedTokenSource(http.RequestAborted);
            cts.CancelAfter(HoldTime);
            while (true)
            {
                Task wait;
                lock (_gate)
                {
                    var pending = names.SelectMany(n => _channels.GetValueOrDefault(Key(subKey, n)) ?? [])
                        .Where(e => e.Timetoken > tt).OrderBy(e => e.Timetoken).ToList();
                    if (pending.Count > 0)
                    {
                        return Subscribed(pending[^1].Timetoken, pending);
                    }

                    wait = _changed.Task;
                }

                try
                {
                    await wait.WaitAsync(cts.Token);
                }
                catch (OperationCanceledException)
                {
                    if (http.RequestAborted.IsCancellationRequested)
                    {
                        return Results.Empty;
                    }

                    return Subscribed(tt, []);
                }
            }
        });

        // Neither route reads the publish key, so any key is accepted here; PubNub itself answers
        // a publish made with an unknown key with an error.
        foreach (string kind in new[] { "publish", "signal" })
        {
            bool isSignal = kind == "signal";
            app.MapPost($"/{kind}/{{pubKey}}/{{subKey}}/0/{{channel}}/0", async (string subKey, string channel, HttpContext http) =>
            {
                using var reader = new StreamReader(http.Request.Body, Encoding.UTF8);
                return PublishResult(subKey, Uri.UnescapeDataString(channel), await reader.ReadToEndAsync(), isSignal);
            });
            app.MapGet($"/{kind}/{{pubKey}}/{{subKey}}/0/{{channel}}/0/{{payload}}", (string subKey, string channel, string payload) =>
                PublishResult(subKey, Uri.UnescapeDataString(channel), Uri.UnescapeDataString(payload), isSignal));
        }

        app.MapPost("/test/pubnub/user/{userId}", async (string userId, HttpContext http) =>
        {
            using var reader = new StreamReader(http.Request.Body, Encoding.UTF8);
            string body = await reader.ReadToEndAsync();
            if (!TryParse(body, out JsonElement payload))
            {
                return Results.BadRequest(new { error = "The body must be JSON" });
            }

            bool isSignal = http.Request.Query["signal"] != "false";
            string channel = _state.UserChannel(userId);
            long timetoken = Publish(string.Empty, channel, payload, isSignal);
            return Results.Json(new { channel, timetoken = timetoken.ToString() });
        });
    }

    private long CurrentTimetoken()
    {
        lock (_gate)
        {
            return NextTimetoken();
        }
    }

    private IResult PublishResult(string subKey, string channel, string body, bool isSignal)
    {
        if (!TryParse(body, out JsonElement payload))
        {
            return Results.Json(new object[] { 0, "Invalid JSON", "0" }, statusCode: 400);
        }

        long timetoken = Publish(subKey, channel, payload, isSignal);
        return Results.Json(new object[] { 1, "Sent", timetoken.ToString() });
    }

    private static bool TryParse(string body, out JsonElement payload)
    {
        try
        {
            using JsonDocument doc = JsonDocument.Parse(string.IsNullOrWhiteSpace(body) ? "{}" : body);
            payload = doc.RootElement.Clone();
            return true;
        }
        catch (JsonException)
        {
            payload = default;
            return false;
        }
    }

    private static IResult Subscribed(long timetoken, List<Envelope> envelopes) => Results.Json(new
    {
        t = new { t = timetoken.ToString(), r = 1 },
        m = envelopes.Select(e => new { c = e.Channel, d = e.Payload, e = e.IsSignal ? 1 : 0 }).ToList()
    });
}
