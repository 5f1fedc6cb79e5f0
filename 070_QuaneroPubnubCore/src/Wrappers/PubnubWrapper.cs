/*
 * Wraps the PubNub SDK client behind IPubnub, building its configuration from bound options and
 * routing SDK logging and HTTP through injected services. A single listener raises
 * OnMessageReceived and OnStatusChanged. A local set of channel names means Subscribe and
 * Unsubscribe call the SDK only when the set changes. The latest status event is cached for health
 * checks, and Destroy clears both before tearing down the client.
 */
using Microsoft.Extensions.Options;
using Quanero.Pubnub.Contracts.Configuration;
using Quanero.Pubnub.Contracts.Interfaces;
using Quanero.Pubnub.Contracts.Model;
using Quanero.Pubnub.Contracts.Wrappers;
using Quanero.Pubnub.Core.Helper;
using PubnubApi;

namespace Quanero.Pubnub.Core.Wrappers;

public class PubnubWrapper : IPubnub
{
    private readonly PubnubApi.Pubnub _pubnub;
    private readonly IPubnubLogger _pubnubLogger;

    public event MessageCallback? OnMessageReceived;
    public event StatusCallback? OnStatusChanged;

    /// <summary>
    /// Channels subscribed through this wrapper; this set decides whether Subscribe, Unsubscribe,
    /// CheckStatus and Reconnect call the SDK.
    /// </summary>
    private readonly HashSet<string> _registeredChannel = [];
    /// <summary>
    /// Last status delivered by the SDK listener; it is null until the first status event and again
    /// after Destroy.
    /// </summary>
    private PNStatus? _cachedStatus;


    public PubnubWrapper(IOptions<PubnubConfiguration> config, IPubnubLogger pubnubLogger,
        IHttpClientService httpClientService)
    {
        PNConfiguration pnConfiguration = PNConfigurations(config.Value);

        _pubnubLogger = pubnubLogger;
        _pubnub = new PubnubApi.Pubnub(pnConfiguration, httpClientService);
        _pubnub.SetLogger(pubnubLogger);
        AddListener();
    }

    #region PublicMethod

    public void Subscribe(string channel)
    {
        if (!_registeredChannel.Contains(channel))
        {
            _pubnub.Subscribe<string>().Channels([channel]).Execute();
            _registeredChannel.Add(channel);
        }
    }

    public void Unsubscribe(string channel)
    {
        if (_registeredChannel.Contains(channel))
        {
            _pubnub.Unsubscribe<string>().Channels([channel]).Execute();
            _registeredChannel.Remove(channel);
        }
    }

    /// <summary>
    /// Reports health without throwing. No channels counts as healthy, a cached status is judged by
    /// IsReachable, and otherwise a Time request probes the service; any exception is logged and
    /// gives false.
    /// </summary>
    public async Task<bool> CheckStatus()
    {
        try
        {
            if (_registeredChannel.Count == 0)
            {
                return true;
            }

            if (_cachedStatus is not null)
            {
                return IsReachable(_cachedStatus);
            }

            PNTimeResult result = await _pubnub.Time().ExecuteAsync();
            return IsReachable(result.Status);
        }
        catch (Exception ex)
        {
            _pubnubLogger.Error($"Error while checking Pubnub status: {ex.Message}");
            return false;
        }
    }

    /// <summary>
    /// Copies the names into a new set before the field is cleared, so the returned set still lists
    /// every channel that was subscribed.
    /// </summary>
    public ISet<string> UnsubscribeAll()
    {
        HashSet<string> channels = [];
        foreach (string registeredChannel in _registeredChannel)
        {
            channels.Add(registeredChannel);
        }

        _pubnub.UnsubscribeAll<string>();
        _registeredChannel.Clear();
        return channels;
    }

    public void Destroy()
    {
        _registeredChannel.Clear();
        _cachedStatus = null;
        _pubnub.Destroy();
    }

    /// <summary>
    /// Asks the SDK to reconnect only when channels are registered. With none it returns true
    /// without contacting the service, and exceptions are logged and mapped to false.
    /// </summary>
    public async Task<bool> Reconnect()
    {
        try
        {
            if (_registeredChannel.Count > 0)
            {
                await _pubnub.Reconnect<string>();
            }

            return true;
        }
        catch (Exception ex)
        {
            _pubnubLogger.Error($"Error while reconnecting to Pubnub: {ex.Message}");
            return false;
        }
    }

    #endregion

    #region Listener

    private Action<PubnubApi.Pubnub, PNMessageResult<object>> GetMessageCb()
    {
        return (_, message) =>
        {
            // Payloads whose ToString result is null or empty are dropped without raising
            // OnMessageReceived.
            string? messageString = message.Message.ToString();

            if (!string.IsNullOrEmpty(messageString))
            {
                OnMessageReceived?.Invoke(messageString, message.Channel);
            }
        };
    }

    private Action<PubnubApi.Pubnub, PNStatus> GetStatusCb()
    {
        return (_, message) =>
        {
            _cachedStatus = message;
            // A status counts as online when the SDK reports a connected category or an HTTP 200
            // status code, the same rule IsReachable applies. A status with code 200 and some
            // other category still counts as online.
            bool isOnline = message.Category == PNStatusCategory.PNConnectedCategory ||
                            message.StatusCode == 200;
            OnStatusChanged?.Invoke(new PubnubStatus(isOnline, message.StatusCode,
                message.AffectedChannels, message));
        };
    }

    private static bool IsReachable(PNStatus status)
    {
        return status.StatusCode == 200 ||
               status.Category == PNStatusCategory.PNConnectedCategory;
    }

    private void AddListener()
    {
        Action<PubnubApi.Pubnub, PNMessageResult<object>> messageCb = GetMessageCb();
        Action<PubnubApi.Pubnub, PNStatus> statusCb = GetStatusCb();

        // The null slot leaves presence events unhandled, so only messages and status changes are
        // forwarded.
        var subscribeCallbackExt =
            new SubscribeCallbackExt(messageCb, null, statusCb);
        _pubnub.AddListener(subscribeCallbackExt);
    }

    #endregion

    #region Configuration

    private static PNConfiguration PNConfigurations(PubnubConfiguration config)
    {
        return new PNConfiguration(new UserId(config.PubnubUUID))
        {
            SubscribeKey = config.SubscribeKey,
            RetryConfiguration = RetryConfiguration.Linear(config.RetryIntervalSeconds, int.MaxValue),
            LogLevel = PubnubLogHelper.ParseLogLevel(config.LogLevel),
            HeartbeatNotificationOption = PNHeartbeatNotificationOption.All,
            Origin = config.Origin,
            Secure = true
        };
    }

    #endregion
}
