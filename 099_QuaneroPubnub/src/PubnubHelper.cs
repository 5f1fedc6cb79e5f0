/*
 * Builds one PubNub client per instance and adds a proxy with credentials when the proxy file
 * yields a valid entry. It turns the client's raw message and status events into PubnubMessage and
 * PubnubStatus values for the caller's delegates. A local set of channel names mirrors what this
 * instance has subscribed, so repeated Subscribe or Unsubscribe calls for the same channel reach
 * the client only once, and UnsubscribeAll resets it. CheckStatus sends a time request to report
 * reachability apart from any subscription.
 */
using System.Text.Json;

using PubnubApi;

using Quanero.Pubnub.Interface;
using Quanero.Pubnub.Wrapper;
using Quanero.Pubnub.Model;
using Quanero.Sharable.Common.DataModal;
using Quanero.Sharable.Common.Interface;

using Microsoft.Extensions.Logging;

namespace Quanero.Pubnub
{
    public class PubnubHelper : IPubnubHelper
    {
        readonly PubnubApi.Pubnub pubnub;

        readonly ICommonUtility commonUtility;
        readonly ILogger<PubnubHelper> logger;
        readonly IPubnubLog pubnubLogger;

        /// <summary>
        /// Channels subscribed through this instance; updated only after the client call returns.
        /// </summary>
        readonly ISet<string> registeredChannel = new HashSet<string>();

        readonly string proxyFilePath;
        public PubnubHelper(PubnubConfigutation config, ICommonUtility commonUtility, IPubnubLog pubnubLogger, ILogger<PubnubHelper> logger)
        {
            this.commonUtility = commonUtility;
            this.logger = logger;
            this.pubnubLogger = pubnubLogger;
            proxyFilePath = commonUtility.ProxyFilePath();

            PNConfiguration pubnubConfiguration = PNConfigurations(config, pubnubLogger);

            var proxyCredential = commonUtility.ReadCredentialsFromFile(proxyFilePath);
            // Without a valid entry, no proxy is set and the client connects directly.
            if (commonUtility.ValidateProxyObject(proxyCredential))
            {
                logger.LogInformation($"PubnubHelper: Proxy Authentication is required Proxy Username: {proxyCredential.Username} and Url: {proxyCredential.Url}");
                // new Uri throws if the stored Url is not an absolute URI, which aborts
                // construction.
                pubnubConfiguration.Proxy = new PubnubApi.Proxy(new Uri(proxyCredential.Url))
                {
                    Credentials = new System.Net.NetworkCredential(proxyCredential.Username, proxyCredential.Password)
                };
            }
            pubnub = new PubnubApi.Pubnub(pubnubConfiguration);
        }
        static PNConfiguration PNConfigurations(PubnubConfigutation config, IPubnubLog pubnubLogger)
        {
            // Only the subscribe key is set, so the client is configured for receiving; TLS is on,
            // reconnection is linear and body-level logs go to pubnubLogger.
            return new PNConfiguration(new UserId(config.PubnubUUID))
            {
                SubscribeKey = config.SubscribeKey,
                ReconnectionPolicy = PNReconnectionPolicy.LINEAR,
                LogVerbosity = PNLogVerbosity.BODY,
                HeartbeatNotificationOption = PNHeartbeatNotificationOption.All,
                PubnubLog = pubnubLogger,
                Origin = config.Origin,
                Secure = true
            };
        }

        public void AddListener(MessageCallback messageCallback, StatusCallback statusCallback)
        {
            // The presence callback is null, so presence events are not forwarded.
            pubnub.AddListener(new SubscribeCallbackExt(GetMessageCb(messageCallback), null, GetStatusCb(statusCallback)));
        }

        public void Subscribe(string channel)
        {
            if (registeredChannel.Contains(channel))
            {
                return;
            }
            pubnub.Subscribe<string>().Channels(new string[] { channel }).Execute();
            // Recorded after Execute, so a throwing call leaves the channel unregistered and a
            // retry is allowed.
            registeredChannel.Add(channel);
        }

        public void Unsubscribe(string channel)
        {
            if (!registeredChannel.Contains(channel))
            {
                return;
            }

            pubnub.Unsubscribe<string>().Channels(new string[] { channel }).Execute();
            registeredChannel.Remove(channel);
        }

        public async Task<PNStatus> CheckStatus()
        {
            // A time request serves as the connectivity probe; only its status is returned.
            var result = await pubnub.Time().ExecuteAsync();
            return result.Status;
        }

        public void UnsubscribeAll()
        {
            pubnub.UnsubscribeAll<string>();
            registeredChannel.Clear();
        }

        public void Destroy()
        {
            pubnub.Destroy();
        }

        Action<PubnubApi.Pubnub, PNMessageResult<object>> GetMessageCb(MessageCallback cb)
        {
            return (PubnubApi.Pubnub _, PNMessageResult<object> message) =>
            {
                string data = message.Message.ToString();
                if (string.IsNullOrEmpty(data))
                {
                    return;
                }
                // Default options are case-sensitive, so the JSON keys must be exactly Method and
                // Args; Args elements arrive as JsonElement values.
                PubnubMessage? messageObject = JsonSerializer.Deserialize<PubnubMessage>(data);
                if (messageObject == null)
                {
                    return;
                }
                cb.Invoke(messageObject);
            };
        }

        Action<PubnubApi.Pubnub, PNStatus> GetStatusCb(StatusCallback cb)
        {
            return (PubnubApi.Pubnub _, PNStatus message) =>
            {
                PNStatusCategory statusCategory = message.Category;
                // Either test marks the client as connected: for example, a status with code 200
                // but a non-connected category still yields IsConnected true.
                bool isConnection = (statusCategory == PNStatusCategory.PNConnectedCategory) || (message.StatusCode == 200);
                cb.Invoke(new PubnubStatus(isConnection, message.StatusCode, message.AffectedChannels));
            };
        }
    }
}
