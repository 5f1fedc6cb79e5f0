/*
 * Adds user, system and build details to analytics events and sends them through the analytics
 * client by two routes. Heap events are stamped and buffered. The buffer goes out as one
 * serialized batch, then is emptied, when it reaches its size limit or when a repeating timer
 * message finds it non-empty. Adobe events skip the buffer: each gets user, app and organization
 * blocks, is wrapped with the Adobe configuration and is sent at once. Each route does nothing
 * while its configuration flag is off, and both leave null properties out of the JSON.
 */
using System.Text;
using Akka.Actor;
using Akka.DependencyInjection;
using Akka.Event;
using Quanero.Analytics.Actor.Message.Request;
using Quanero.AnalyticsHttpClient.Interface;
using Quanero.Sharable.Common.Abstract;
using Quanero.Sharable.Common.ActorMessage.RequestMessage.AnalyticsActor;
using Quanero.Sharable.Common.DataModal.Analytics;
using Quanero.Sharable.Common.DataModal.Analytics.Adobe;
using Quanero.Sharable.Common.DataModal.Analytics.Adobe.Payload;
using Quanero.Sharable.Common.DataModal.Configurations.Analytics;
using Quanero.Sharable.Common.Helper;
using Quanero.Sharable.Common.Interface;
using Newtonsoft.Json;

namespace Quanero.Analytics.Actor
{
    public class AnalyticsWorker : ReceiveActor
    {
        private readonly ILoggingAdapter logger = Logging.GetLogger(Context);
        /// <summary>
        /// Pending Heap events; ReceiveAsync runs one handler at a time and holds the mailbox until
        /// its task ends, so handlers never touch this list concurrently.
        /// </summary>
        private readonly List<AnalyticsEvent> messageBuffer = [];
        /// <summary>
        /// Handle for the repeating flush timer; PostStop cancels it so ticks stop with the actor.
        /// </summary>
        private readonly ICancelable schedulerCancelable;
        private readonly IAnalyticsClient analyticsClient;
        // maximum number of messages to accumulate before sending them to heap
        private readonly int maxBatchSize = 1000;
        private readonly string appId;
        private readonly IUserInfo userInfo;
        private readonly IUserInstallationIdProvider userInstallationIdProvider;
        private readonly ISystemInfo systemInfo;
        private readonly IBuildInfo buildInfo;
        /// <summary>
        /// Random 16-digit ID made once per actor instance, so a recreated worker gets a new one.
        /// </summary>
        private readonly string anonymisedID;
        private readonly AnalyticsConfigOptions analyticsConfigOptions;

        /// <summary>
        /// Used by both send routes so null properties are omitted instead of written as null.
        /// </summary>
        private readonly JsonSerializerSettings jsonSettingsToIgnoreNullValue = new() { NullValueHandling = NullValueHandling.Ignore };
        // Define the duration (e.g., 5 minutes)
        private readonly TimeSpan throttleDuration = TimeSpan.FromMinutes(5);

        public AnalyticsWorker(IAppConfigManager config, IAnalyticsClient analyticsClient, ISystemInfo systemInfo, IUserInfo userInfo, IUserInstallationIdProvider userInstallationIdProvider, IBuildInfo buildInfo)
        {
            this.analyticsClient = analyticsClient;
            this.appId = config.GetAnalyticsConfigOptions().Heap.AppId;
            this.userInstallationIdProvider = userInstallationIdProvider;
            this.userInfo = userInfo;
            this.systemInfo = systemInfo;
            this.buildInfo = buildInfo;
            anonymisedID = GetAnonymisedID();
            // Read once here, so the enable flags the handlers check stay fixed for this actor's
            // lifetime.
            analyticsConfigOptions = config.GetAnalyticsConfigOptions();
            ReceiveAsync<AnalyticsEventRequest>(HandleAnalyticsEventAsync);
            ReceiveAsync<CheckBatchInternalRequest>(HandleCheckBatchInternalRequestAsync);
            ReceiveAsync<AdobeAnalyticsEventRequest>(HandleAdobeAnalyticsEventAsync);

            // The first tick arrives after five minutes, then one every five minutes; each posts a
            // CheckBatchInternalRequest to this actor, so flushing is queued like any other
            // message.
            schedulerCancelable = Context.System.Scheduler.ScheduleTellRepeatedlyCancelable(
                throttleDuration,
                throttleDuration,
                Self,
                new CheckBatchInternalRequest()
                , ActorRefs.NoSender);
        }

        protected override void PostStop()
        {
            schedulerCancelable?.Cancel();
            base.PostStop();
        }

        private async Task HandleCheckBatchInternalRequestAsync(CheckBatchInternalRequest request)
        {
            // Skipping an empty buffer avoids sending an empty batch on quiet ticks.
            if (messageBuffer.Any())
            {
                await ProcessBatchAsync();
            }
        }

        private async Task HandleAnalyticsEventAsync(AnalyticsEventRequest message)
        {
            if (!analyticsConfigOptions.Heap.IsEnabled)
            {
                return;
            }

            AnalyticsProperties ap = GetUpdatedProperties(message.AnalyticsEventObj.Properties);
            // If the name matches no enum member, enumValue stays at the enum's default and the
            // event is still buffered under that value.
            _ = Enum.TryParse(message.AnalyticsEventObj.Event, out AnalyticsEventName enumValue);
            AnalyticsEvent updatedMessage = new(message.AnalyticsEventObj.Identity, enumValue, ap);
            messageBuffer.Add(updatedMessage);

            // Size trigger: with the limit at 1000, the 1000th buffered event sends the batch at
            // once rather than waiting for the timer.
            if (messageBuffer.Count >= maxBatchSize)
            {
                await ProcessBatchAsync();
            }
        }

        private async Task HandleAdobeAnalyticsEventAsync(AdobeAnalyticsEventRequest message)
        {
            if (!analyticsConfigOptions.Adobe.IsEnabled)
            {
                logger.Info("Adobe analytics is disabled");
                return;
            }
            AdobeAnalyticsEvent adobeAnalyticsEvent = message.AdobeAnalyticsEventObj;
            // An unmatched name falls back to the enum default; writing it back below means the
            // payload always carries an enum member name.
            _ = Enum.TryParse(adobeAnalyticsEvent.Event, out AnalyticsEventName enumValue);

            UpdateAdobeAnalyticsPropertiesToAdduserAndAppInfo(adobeAnalyticsEvent.Properties, enumValue);

            adobeAnalyticsEvent.Event = enumValue.ToString();
            AdobePayload payload = new(analyticsConfigOptions.Adobe, adobeAnalyticsEvent);
            string content = JsonConvert.SerializeObject(payload, Formatting.Indented, jsonSettingsToIgnoreNullValue);
            // Send the analytics event
            bool isAnalyticsEventSent = await analyticsClient.SendAdobeEventAsync(content);
            if (!isAnalyticsEventSent)
            {
                logger.Info("[ProcessBatchAsync] adobe event failed");
            }

            logger.Info($"[ProcessBatchAsync] adobe event sent total fonts count {adobeAnalyticsEvent.Properties.FontList?.Count}");


        }

        /// <summary>
        /// Overwrites the user, OS, build, device and installation fields on the given object and
        /// returns that same instance.
        /// </summary>
        private AnalyticsProperties GetUpdatedProperties(AnalyticsProperties ap)
        {
            ap.GlobalUserId = userInfo.GlobalUserId;
            ap.Email = userInfo.Email;
            ap.OS = systemInfo.Platform.ToString();
            ap.OsVersion = systemInfo.OsVersion;
            ap.ClientVersion = buildInfo.Version;
            ap.AppName = buildInfo.ApplicationName;
            ap.Arch = systemInfo.CpuArchitecture.ToString();
            ap.DeviceID = systemInfo.MachineId;
            ap.InstallatonID = userInstallationIdProvider.UserInstallationId;
            return ap;
        }

        /// <summary>
        /// Serializes the whole buffer together with the app ID into one payload.
        /// </summary>
        private async Task ProcessBatchAsync()
        {
            HeapPayload payload = new(appId, messageBuffer);
            string content = JsonConvert.SerializeObject(payload, Formatting.Indented, jsonSettingsToIgnoreNullValue);
            bool response = await analyticsClient.SendEventAsync(content);

            if (!response)
            {
                logger.Info("[ProcessBatchAsync] event failed");
            }
            else
            {
                logger.Info($"[ProcessBatchAsync] event send total count {messageBuffer.Count}");
            }

            // Runs after success and failure alike, so a failed batch is not resent on the next
            // tick.
            messageBuffer.Clear();
        }

        /// <summary>
        /// Replaces the user, app and organization blocks on the given object in place and returns
        /// the same instance.
        /// </summary>
        private AdobeAnalyticsProperties UpdateAdobeAnalyticsPropertiesToAdduserAndAppInfo(AdobeAnalyticsProperties ap, AnalyticsEventName eventName)
        {
            ap.UserInfo = GetUserInfo();
            ap.AppDetails = GetAppDetails();
            ap.UserOrganization = new UserOrganization()
            {
                CompanyName = userInfo?.OrganizationName?.ToLower()
            };
            return ap;
        }

        private string GetAnonymisedID()
        {
            var random = new Random();
            var id = new StringBuilder();

            // Each pass appends one digit from 0 to 9, so the result is exactly 16 digits.
            while (id.Length < 16)
            {
                id.Append(random.Next(10));
            }

            return id.ToString();
        }
        private UserInfo GetUserInfo()
        {
            UserInfo users = new()
            {
                GlobalCustId = userInfo?.GlobalCustId,
                Guid = userInfo?.GlobalUserId,
                EncryptedUserEmail = string.IsNullOrEmpty(userInfo?.Email) ? "" : DataEncodingHelper.EncodeToBase64(userInfo.Email),
                UserRole = userInfo?.RoleString,
                UserSapId = userInfo?.SapId,
                UserOnTrial = userInfo?.IsCompanyTrial == true ? "true" : "false",
                AnonymisedID = anonymisedID,
                Ecid = systemInfo.MachineId,
                OAuthId = userInfo?.GlobalUserId
            };
            return users;
        }

        private AppDetails GetAppDetails()
        {
            string? cpuArchitecture = systemInfo.CpuArchitecture.ToString();
            // Any architecture name containing uppercase "ARM" maps to "ARM"; every other value
            // maps to "INTEL".
            string deviceCpuArc = cpuArchitecture.Contains("ARM") ? "ARM" : "INTEL";
            string osInfo = $"{systemInfo.Platform} - {systemInfo.OsVersion}";
            return new AppDetails(
                buildInfo.ApplicationName,
                cpuArchitecture,
                buildInfo.Version,
                deviceCpuArc,
                systemInfo.MachineId,
                osInfo,
                "Desktop App API",
                userInstallationIdProvider.UserInstallationId
            );
        }

        /// <summary>
        /// Builds Props through the DI resolver so the constructor's services are injected.
        /// </summary>
        public static Props GetProps(ActorSystem actorSystem)
        {
            return DependencyResolver.For(actorSystem).Props<AnalyticsWorker>();
        }
    }
}
