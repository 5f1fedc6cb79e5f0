// Replaces the unserved package PubnubApi: the Pubnub client (subscribe/unsubscribe with
// listeners for messages, signals and status, reconnect, time, destroy, logger) and
// SubscribeCallbackExt. It talks plain HTTP/JSON to a PubNub service or its stand-in:
//
//   base = PNConfiguration.Origin when it has a scheme, else (Secure ? "https://" : "http://") + Origin
//
//   Time:      GET {base}/time/0
//              -> 200 [<timetoken>]                       (timetoken: a 64-bit number)
//   Subscribe: GET {base}/v2/subscribe/{subscribeKey}/{channels}/0?tt={timetoken}&uuid={userId}
//              channels: comma-joined, each URL-escaped. Long poll:
//              tt=0 is the handshake: answer at once with the current timetoken and no messages;
//              otherwise hold the request until a message newer than tt exists on one of the
//              channels (or the server's hold time, under 300 s, passes) and answer
//              -> 200 {"t":{"t":"<timetoken>"},"m":[{"c":"<channel>","d":<payload JSON>,"e":0}]}
//              "t.t" (string or number) is the tt of the next poll; "e" is 0 or absent for a
//              published message, 1 for a signal; "d" is handed on as a JsonElement whose
//              ToString() is the raw JSON (or the text itself for a JSON string).
//              Any other status code is reported as an error status carrying that code.
//   Publish/signal are not sent by this client (no caller publishes); a stand-in offers them as
//   POST {base}/publish/{pubKey}/{subKey}/0/{channel}/0 and POST {base}/signal/{pubKey}/{subKey}/0/{channel}/0
//   with the JSON payload as body, answering [1,"Sent","<timetoken>"].
//
// Status reported to listeners: PNConnectedCategory/200 after the handshake for new channels,
// PNReconnectedCategory/200 after a Reconnect or the first success after a failure,
// PNAcknowledgmentCategory/200 (PNHeartbeatOperation) after every completed poll when
// HeartbeatNotificationOption is All, and on failure PNNetworkIssuesCategory/0 (no answer),
// PNCancelledCategory/0 (request timed out) or the HTTP code (400 PNBadRequestCategory,
// 403 PNAccessDeniedCategory, others PNUnknownCategory). Failed polls are retried per
// RetryConfiguration (newer API) or ReconnectionPolicy (older API); without either the loop stops
// until Reconnect or a new subscribe.
using System.Text;
using System.Text.Json;

namespace PubnubApi;

public class SubscribeCallbackExt
{
    public SubscribeCallbackExt(
        Action<Pubnub, PNMessageResult<object>>? messageCallback,
        Action<Pubnub, PNSignalResult<object>>? signalCallback,
        Action<Pubnub, PNStatus>? statusCallback)
    {
        MessageCallback = messageCallback;
        SignalCallback = signalCallback;
        StatusCallback = statusCallback;
    }

    internal Action<Pubnub, PNMessageResult<object>>? MessageCallback { get; }
    internal Action<Pubnub, PNSignalResult<object>>? SignalCallback { get; }
    internal Action<Pubnub, PNStatus>? StatusCallback { get; }
}

public class SubscribeOperation<T>
{
    private readonly Pubnub _pubnub;
    private string[] _channels = [];

    internal SubscribeOperation(Pubnub pubnub) => _pubnub = pubnub;

    public SubscribeOperation<T> Channels(string[] channels)
    {
        _channels = channels;
        return this;
    }

    public void Execute() => _pubnub.AddChannels(_channels);
}

public class UnsubscribeOperation<T>
{
    private readonly Pubnub _pubnub;
    private string[] _channels = [];

    internal UnsubscribeOperation(Pubnub pubnub) => _pubnub = pubnub;

    public UnsubscribeOperation<T> Channels(string[] channels)
    {
        _channels = channels;
        return this;
    }

    public void Execute() => _pubnub.RemoveChannels(_channels);
}

public class TimeOperation
{
    private readonly Pubnub _pubnub;

    internal TimeOperation(Pubnub pubnub) => _pubnub = pubnub;

    /// <summary>Never throws for transport or HTTP failures: they come back in Status.</summary>
    public Task<PNTimeResult> ExecuteAsync() => _pubnub.TimeAsync();
}

public class Pubnub
{
    private static readonly TimeSpan SubscribeTimeout = TimeSpan.FromSeconds(310);
    private static readonly TimeSpan NonSubscribeTimeout = TimeSpan.FromSeconds(15);
    private static readonly TimeSpan LinearPolicyDelay = TimeSpan.FromSeconds(3);

    private readonly PNConfiguration _config;
    private readonly IHttpClientService _http;
    private readonly PubnubLogModule _log;
    private readonly object _sync = new();
    private readonly List<SubscribeCallbackExt> _listeners = [];
    private readonly List<string> _channels = [];
    private CancellationTokenSource? _loopCts;
    private long _timetoken;

    public Pubnub(PNConfiguration config) : this(config, new HttpClientService(config.Proxy))
    {
    }

    public Pubnub(PNConfiguration config, IHttpClientService httpClientService)
    {
        _config = config;
        _http = httpClientService;
        _log = new PubnubLogModule(config.LogLevel,
            config.LogVerbosity == PNLogVerbosity.BODY ? config.PubnubLog : null);
        _http.SetLogger(_log);
    }

    public void SetLogger(IPubnubLogger logger) => _log.AddLogger(logger);

    public void AddListener(SubscribeCallbackExt listener)
    {
        lock (_sync)
        {
            _listeners.Add(listener);
        }
    }

    public SubscribeOperation<T> Subscribe<T>() => new(this);

    public UnsubscribeOperation<T> Unsubscribe<T>() => new(this);

    public TimeOperation Time() => new(this);

    public void UnsubscribeAll<T>()
    {
        lock (_sync)
        {
            _channels.Clear();
            StopLoop();
        }
    }

    /// <summary>Restarts the subscribe loop for the current channels with a fresh handshake.</summary>
    public Task<bool> Reconnect<T>()
    {
        lock (_sync)
        {
            StartLoop(PNStatusCategory.PNReconnectedCategory, _channels.ToList());
        }

        return Task.FromResult(true);
    }

    public void Destroy()
    {
        lock (_sync)
        {
            _channels.Clear();
            _listeners.Clear();
            StopLoop();
        }
    }

    internal void AddChannels(string[] channels)
    {
        lock (_sync)
        {
            List<string> added = channels.Where(c => !_channels.Contains(c)).Distinct().ToList();
            if (added.Count == 0)
            {
                return;
            }

            _channels.AddRange(added);
            StartLoop(PNStatusCategory.PNConnectedCategory, added);
        }
    }

    internal void RemoveChannels(string[] channels)
    {
        lock (_sync)
        {
            if (_channels.RemoveAll(channels.Contains) == 0)
            {
                return;
            }

            // The remaining channels go on from the current timetoken, without a handshake.
            StartLoop(null, null);
        }
    }

    internal async Task<PNTimeResult> TimeAsync()
    {
        string url = $"{_config.BaseUrl()}/time/0";
        TransportResponse response = await Get(url, NonSubscribeTimeout, CancellationToken.None);
        PNStatus status = StatusFor(response, PNOperationType.PNTimeOperation, [], PNStatusCategory.PNAcknowledgmentCategory);
        long timetoken = 0;
        if (!status.Error)
        {
            try
            {
                using JsonDocument doc = JsonDocument.Parse(response.Content);
                timetoken = ReadTimetoken(doc.RootElement[0]);
            }
            catch (Exception ex)
            {
                status = MalformedStatus(PNOperationType.PNTimeOperation, [], response, ex);
            }
        }

        return new PNTimeResult { Timetoken = timetoken, Status = status };
    }

    /// <summary>Must be called under _sync. Cancels the running poll and, when channels remain, starts a new loop.</summary>
    private void StartLoop(PNStatusCategory? handshakeCategory, List<string>? affected)
    {
        StopLoop();
        if (_channels.Count == 0)
        {
            return;
        }

        var cts = new CancellationTokenSource();
        _loopCts = cts;
        _ = Task.Run(() => RunLoop(handshakeCategory, affected ?? [], cts.Token));
    }

    private void StopLoop()
    {
        _loopCts?.Cancel();
        _loopCts = null;
    }

    private async Task RunLoop(PNStatusCategory? handshakeCategory, List<string> affected, CancellationToken token)
    {
        int failures = 0;
        while (!token.IsCancellationRequested)
        {
            string[] channels;
            long timetoken;
            lock (_sync)
            {
                channels = _channels.ToArray();
                timetoken = handshakeCategory is null ? _timetoken : 0;
            }

            string channelPath = string.Join(",", channels.Select(Uri.EscapeDataString));
            string url = $"{_config.BaseUrl()}/v2/subscribe/{Uri.EscapeDataString(_config.SubscribeKey)}/{channelPath}/0" +
                         $"?tt={timetoken}&uuid={Uri.EscapeDataString(_config.UserId.ToString())}";
            TransportResponse response = await Get(url, SubscribeTimeout, token);
            if (token.IsCancellationRequested || response.IsCancelled)
            {
                return;
            }

            PNStatus status = StatusFor(response, PNOperationType.PNSubscribeOperation, channels.ToList(), PNStatusCategory.PNAcknowledgmentCategory);
            List<(string Channel, JsonElement Payload, bool IsSignal)> messages = [];
            long nextTimetoken = 0;
            if (!status.Error)
            {
                try
                {
                    using JsonDocument doc = JsonDocument.Parse(response.Content);
                    nextTimetoken = ReadTimetoken(doc.RootElement.GetProperty("t").GetProperty("t"));
                    if (doc.RootElement.TryGetProperty("m", out JsonElement envelopes))
                    {
                        foreach (JsonElement envelope in envelopes.EnumerateArray())
                        {
                            bool isSignal = envelope.TryGetProperty("e", out JsonElement e) && e.ValueKind == JsonValueKind.Number && e.GetInt32() == 1;
                            messages.Add((envelope.GetProperty("c").GetString() ?? string.Empty,
                                envelope.GetProperty("d").Clone(), isSignal));
                        }
                    }
                }
                catch (Exception ex)
                {
                    status = MalformedStatus(PNOperationType.PNSubscribeOperation, channels.ToList(), response, ex);
                }
            }

            if (status.Error)
            {
                NotifyStatus(status);
                failures++;
                TimeSpan? delay = RetryDelay(failures);
                if (delay is null)
                {
                    _log.Warn($"Subscribe stopped after {failures} failed attempt(s); waiting for Reconnect");
                    return;
                }

                try
                {
                    await Task.Delay(delay.Value, token);
                }
                catch (OperationCanceledException)
                {
                    return;
                }

                continue;
            }

            lock (_sync)
            {
                if (token.IsCancellationRequested)
                {
                    return;
                }

                if (handshakeCategory is null || _timetoken == 0)
                {
                    _timetoken = nextTimetoken;
                }
            }

            if (handshakeCategory is not null)
            {
                NotifyStatus(Success(handshakeCategory.Value, PNOperationType.PNSubscribeOperation, affected));
                handshakeCategory = null;
                failures = 0;
                continue;
            }

            if (failures > 0)
            {
                failures = 0;
                NotifyStatus(Success(PNStatusCategory.PNReconnectedCategory, PNOperationType.PNSubscribeOperation, channels.ToList()));
            }

            foreach ((string channel, JsonElement payload, bool isSignal) in messages)
            {
                Dispatch(channel, payload, isSignal);
            }

            if (_config.HeartbeatNotificationOption == PNHeartbeatNotificationOption.All)
            {
                NotifyStatus(Success(PNStatusCategory.PNAcknowledgmentCategory, PNOperationType.PNHeartbeatOperation, channels.ToList()));
            }
        }
    }

    private TimeSpan? RetryDelay(int failures)
    {
        if (_config.RetryConfiguration is { } retry)
        {
            return failures <= retry.MaximumRetry ? retry.Delay : null;
        }

        return _config.ReconnectionPolicy == PNReconnectionPolicy.LINEAR ? LinearPolicyDelay : null;
    }

    private async Task<TransportResponse> Get(string url, TimeSpan timeout, CancellationToken token)
    {
        var request = new TransportRequest
        {
            RequestType = "GET",
            RequestUrl = url,
            Timeout = timeout,
            CancellationToken = token
        };
        Task<TransportResponse?>? pending = _http.GetRequest(request);
        TransportResponse? response = pending is null ? null : await pending;
        return response ?? new TransportResponse
        {
            RequestUrl = url,
            Error = new InvalidOperationException("The HTTP service returned no response"),
            IsCancelled = token.IsCancellationRequested
        };
    }

    private PNStatus StatusFor(TransportResponse response, PNOperationType operation, List<string> channels,
        PNStatusCategory successCategory)
    {
        if (response.Error is not null)
        {
            return new PNStatus
            {
                Category = response.IsTimeOut ? PNStatusCategory.PNCancelledCategory : PNStatusCategory.PNNetworkIssuesCategory,
                StatusCode = 0,
                Error = true,
                ErrorData = new PNErrorData(response.Error.Message, response.Error),
                Operation = operation,
                AffectedChannels = channels,
                Origin = _config.Origin,
                AdditonalData = response.RequestUrl
            };
        }

        if (response.StatusCode is < 200 or > 299)
        {
            return new PNStatus
            {
                Category = response.StatusCode switch
                {
                    400 => PNStatusCategory.PNBadRequestCategory,
                    403 => PNStatusCategory.PNAccessDeniedCategory,
                    _ => PNStatusCategory.PNUnknownCategory
                },
                StatusCode = response.StatusCode,
                Error = true,
                ErrorData = new PNErrorData(Encoding.UTF8.GetString(response.Content), null),
                Operation = operation,
                AffectedChannels = channels,
                Origin = _config.Origin,
                AdditonalData = response.RequestUrl
            };
        }

        PNStatus status = Success(successCategory, operation, channels);
        status.StatusCode = response.StatusCode;
        status.AdditonalData = response.RequestUrl;
        return status;
    }

    private PNStatus MalformedStatus(PNOperationType operation, List<string> channels, TransportResponse response, Exception ex) => new()
    {
        Category = PNStatusCategory.PNMalformedResponseCategory,
        StatusCode = response.StatusCode,
        Error = true,
        ErrorData = new PNErrorData($"Malformed response: {ex.Message}", ex),
        Operation = operation,
        AffectedChannels = channels,
        Origin = _config.Origin,
        AdditonalData = response.RequestUrl
    };

    private PNStatus Success(PNStatusCategory category, PNOperationType operation, List<string> channels) => new()
    {
        Category = category,
        StatusCode = 200,
        Operation = operation,
        AffectedChannels = channels,
        Origin = _config.Origin
    };

    private static long ReadTimetoken(JsonElement element) =>
        element.ValueKind == JsonValueKind.String ? long.Parse(element.GetString()!) : element.GetInt64();

    private SubscribeCallbackExt[] Listeners()
    {
        lock (_sync)
        {
            return _listeners.ToArray();
        }
    }

    private void NotifyStatus(PNStatus status)
    {
        _log.Debug($"Status {status.Category} {status.StatusCode} {status.Operation} [{string.Join(",", status.AffectedChannels)}]");
        foreach (SubscribeCallbackExt listener in Listeners())
        {
            try
            {
                listener.StatusCallback?.Invoke(this, status);
            }
            catch (Exception ex)
            {
                _log.Error($"Status listener failed: {ex}");
            }
        }
    }

    private void Dispatch(string channel, JsonElement payload, bool isSignal)
    {
        _log.Debug($"{(isSignal ? "Signal" : "Message")} on {channel}");
        foreach (SubscribeCallbackExt listener in Listeners())
        {
            try
            {
                if (isSignal)
                {
                    listener.SignalCallback?.Invoke(this, new PNSignalResult<object> { Channel = channel, Message = payload });
                }
                else
                {
                    listener.MessageCallback?.Invoke(this, new PNMessageResult<object> { Channel = channel, Message = payload });
                }
            }
            catch (Exception ex)
            {
                _log.Error($"Message listener failed: {ex}");
            }
        }
    }
}
