/*
 * Converts an AdobeAnalyticsEvent into an AdobePayload. MapEvent checks the event type, picks the
 * event's captured context or a fresh snapshot from the context service, and then builds the
 * header and the body. The bound AdobeAnalyticsOptions supply the schema id, source names, dataset
 * and org ids, delivery surface, and the date format used for every timestamp. The body's
 * XdmEntity nests a TelveVia section assembled by one builder per sub-object. ApiDetails,
 * AppDetails, Events, UserInfo and UserOrganization are always built, the other builders return
 * null when the event lacks that data, and booleans and counts are written as lowercase or
 * invariant-culture strings.
 */
using Quanero.Analytics.Contracts.Config;
using Quanero.Analytics.Contracts.Enums;
using Quanero.Analytics.Contracts.Interfaces;
using Quanero.Analytics.Contracts.Models;
using Microsoft.Extensions.Options;
using Quanero.Analytics.Core.Providers.Adobe.Models;

namespace Quanero.Analytics.Core.Providers.Adobe.Mappers
{
    /// <summary>
    /// Holds no per-event state, and each MapEvent call builds a new object graph, so one instance
    /// serves every call, as the singleton registration relies on.
    /// </summary>
    public sealed class AdobePayloadMapper(IAnalyticsContextService contextService,
        IOptions<AdobeAnalyticsOptions> options) : IPayloadMapper<AdobePayload>
    {
        private IAnalyticsContextService _contextService = contextService;
        /// <summary>
        /// Options are read once at construction, so this instance keeps the values it saw then for
        /// its whole lifetime.
        /// </summary>
        private readonly AdobeAnalyticsOptions _options = options.Value;

        /// <summary>
        /// A null event also fails the type pattern, so it throws InvalidOperationException rather
        /// than NullReferenceException.
        /// </summary>
        public AdobePayload MapEvent(AnalyticsEvent analyticsEvent)
        {
            if (analyticsEvent is not AdobeAnalyticsEvent adobeEvent)
            {
                throw new InvalidOperationException(
                    "Adobe Analytics provider requires AdobeAnalyticsEvent. " +
                    "Generic AnalyticsEvent is not supported.");
            }

            // A context stored on the event takes priority over the current state, and a new
            // snapshot is taken from the context service only when the event has none.
            var context = adobeEvent.CapturedContext ?? _contextService.CreateSnapshot();
            return new AdobePayload
            {
                Header = CreateHeader(),
                Body = CreateBody(adobeEvent, context)
            };
        }

        /// <summary>
        /// Source name, dataset id and org id come straight from options, and no value from the
        /// event enters the header.
        /// </summary>
        private Header CreateHeader()
        {
            return new Header
            {
                SchemaRef = CreateSchemaRef(),
                Source = new Source { Name = _options.SourceName },
                DatasetId = _options.DataSetId,
                ImsOrgId = _options.OrgId
            };
        }

        private Body CreateBody(AdobeAnalyticsEvent adobeEvent, AnalyticsContextSnapshot context)
        {
            return new Body
            {
                XdmMeta = new XdmMeta
                {
                    SchemaRef = CreateSchemaRef()
                },
                XdmEntity = CreateXdmEntity(adobeEvent, context)
            };
        }

        private XdmEntity CreateXdmEntity(
            AdobeAnalyticsEvent adobeEvent,
            AnalyticsContextSnapshot context)
        {
            // Id is a new Guid on every call, so mapping the same event twice yields two different
            // ids. The timestamp uses the options' DateFormat with the invariant culture, so its
            // text does not depend on the machine's locale, and the same formatting is repeated in
            // CreateApiDetails and CreateAppDetails.
            return new XdmEntity
            {
                Id = Guid.NewGuid().ToString(),
                TelveVia = CreateTelveVia(adobeEvent, context),
                EventType = adobeEvent.EventType,
                IdentityMap = CreateIdentityMap(context),
                Timestamp = adobeEvent.Timestamp.ToString(_options.DateFormat,
                    System.Globalization.CultureInfo.InvariantCulture)
            };
        }

        private TelveVia CreateTelveVia(
            AdobeAnalyticsEvent adobeEvent,
            AnalyticsContextSnapshot context)
        {
            // Of the eighteen sections, five (ApiDetails, AppDetails, Events, UserInfo,
            // UserOrganization) are always present. The other thirteen are null unless the event
            // carries matching data, and FontList and FontDetails are taken from the event as they
            // are.
            return new TelveVia
            {
                ApiDetails = CreateApiDetails(adobeEvent),
                AppDetails = CreateAppDetails(adobeEvent, context),
                Events = CreateEvents(adobeEvent),
                PageError = CreatePageError(adobeEvent),
                FontList = CreateFontList(adobeEvent),
                AssetManagedDetails = CreateAssetManagedDetails(adobeEvent),
                FontDetails = CreateFontDetails(adobeEvent),
                UserInfo = CreateUserInfo(context),
                UserOrganization = CreateUserOrganization(context, adobeEvent),
                OfflineMode = CreateOfflineMode(adobeEvent),
                AppUpdateComplete = CreateAppUpdateComplete(adobeEvent),
                AppUpdateFailure = CreateAppUpdateFailure(adobeEvent),
                AppInstall = CreateAppInstall(adobeEvent),
                AppStarted = CreateAppStarted(adobeEvent),
                AppClose = CreateAppClose(adobeEvent),
                AppCrash = CreateAppCrash(adobeEvent),
                AppUninstall = CreateAppUninstall(adobeEvent),
                PageInfo = CreatePageInfo(adobeEvent)
            };
        }

        /// <summary>
        /// Each single-section builder like this one has the same shape: an absent section on the
        /// event gives null, and otherwise its fields are copied one to one into the model type.
        /// </summary>
        private static AdobeAppInstall? CreateAppInstall(AdobeAnalyticsEvent adobeEvent)
        {
            if (adobeEvent.AppInstall is not AppInstallDetails details) return null;
            return new AdobeAppInstall
            {
                InstallStatus = details.InstallStatus,
                InstallationType = details.InstallationType,
                InstallerSource = details.InstallerSource
            };
        }

        private static AdobeAppStarted? CreateAppStarted(AdobeAnalyticsEvent adobeEvent)
        {
            if (adobeEvent.AppStarted is not AppStartedDetails details) return null;
            return new AdobeAppStarted
            {
                LaunchType = details.LaunchType,
                LaunchSource = details.LaunchSource,
                AppSessionId = details.AppSessionId,
                StartupDurationMilliseconds = details.StartupDurationMilliseconds,
                IsFirstLaunchAfterInstall = details.IsFirstLaunchAfterInstall,
                IsFirstLaunchAfterUpdate = details.IsFirstLaunchAfterUpdate
            };
        }

        private static AdobeAppClose? CreateAppClose(AdobeAnalyticsEvent adobeEvent)
        {
            if (adobeEvent.AppClose is not AppCloseDetails details) return null;
            return new AdobeAppClose
            {
                CloseType = details.CloseType,
                CloseMethod = details.CloseMethod,
                CloseReason = details.CloseReason,
                AppSessionId = details.AppSessionId,
                AppUptimeSeconds = details.AppUptimeSeconds
            };
        }

        private static AdobeAppCrash? CreateAppCrash(AdobeAnalyticsEvent adobeEvent)
        {
            if (adobeEvent.AppCrash is not AppCrashDetails details) return null;
            return new AdobeAppCrash
            {
                CrashType = details.CrashType,
                CrashReason = details.CrashReason,
                ErrorCode = details.ErrorCode,
                ErrorMessage = details.ErrorMessage,
                StackTrace = details.StackTrace,
                CrashSessionId = details.CrashSessionId,
                AppUptimeSeconds = details.AppUptimeSeconds,
                LastKnownScreen = details.LastKnownScreen
            };
        }

        private static AdobeAppUninstall? CreateAppUninstall(AdobeAnalyticsEvent adobeEvent)
        {
            if (adobeEvent.AppUninstall is not AppUninstallDetails details) return null;
            return new AdobeAppUninstall
            {
                UninstallStatus = details.UninstallStatus,
                UninstallReason = details.UninstallReason,
                UninstallerSource = details.UninstallerSource
            };
        }

        private static AdobePageInfo? CreatePageInfo(AdobeAnalyticsEvent adobeEvent)
        {
            if (adobeEvent.PageInfo is not AnalyticsPageInfo pageInfo) return null;
            return new AdobePageInfo
            {
                PageName = pageInfo.PageName,
                PageSection = pageInfo.PageSection,
                WebCountry = pageInfo.WebCountry,
                WebLanguage = pageInfo.WebLanguage,
                PageUrl = pageInfo.PageUrl
            };
        }

        /// <summary>
        /// Event-supplied AssetManagedDetails take priority, and workspace switch data is used only
        /// when no such details exist. The two AssetManagedDetails types share a name, hence the
        /// Models and Contracts.Models qualifiers.
        /// </summary>
        private static Models.AssetManagedDetails? CreateAssetManagedDetails(AdobeAnalyticsEvent adobeEvent)
        {
            // For asset managed events, use the event's AssetManagedDetails
            if (adobeEvent.AssetManagedDetails is Contracts.Models.AssetManagedDetails assetDetails)
            {
                // A null initiator defaults to "System" and a null trigger to "Switch Workspace".
                // Counts become invariant-culture strings or stay null, so 12 becomes "12".
                var details = new Models.AssetManagedDetails
                {
                    AssetModInitiator = assetDetails.AssetModInitiator ?? "System",
                    AssetModTrigger = assetDetails.AssetModTrigger ?? "Switch Workspace",
                    AssetSource = assetDetails.AssetSource,
                    AssetType = assetDetails.AssetType,
                    TotalInstalledAssetCount = ToAdobeString(assetDetails.TotalInstalledAssetCount),
                    AssetSourceBifercation = assetDetails.AssetSourceBifercation,
                    ActivatedFontCount = ToAdobeString(assetDetails.ActivatedFontCount),
                    DeactivatedFontCount = ToAdobeString(assetDetails.DeactivatedFontCount),
                    DeliveryMode = assetDetails.DeliveryMode,
                };
                return details;
            }

            // For workspace switch telemetry, use WorkspaceAssetDetails
            if (adobeEvent.WorkspaceSwitch is not WorkspaceSwitchAnalytics workspaceDetails) return null;
            // Workspace data alone is not enough, because the event must also be AssetsModified,
            // so any other event carrying WorkspaceSwitch still yields null here.
            if (adobeEvent.EventNameEnum != AdobeAnalyticsEventName.AssetsModified) return null;
            
            // Cleaned fonts map to DeactivatedFontCount and clean failures to
            // DeactivatedFailedCount. Initiator, trigger, source and type are not set on this
            // path.
            return new Models.AssetManagedDetails
            {
                ActivatedFontCount = ToAdobeString(workspaceDetails.ActivatedFonts),
                ActivatedFailedCount = ToAdobeString(workspaceDetails.ActivationFailedFonts),
                DeactivatedFontCount = ToAdobeString(workspaceDetails.CleanedFonts),
                DeactivatedFailedCount = ToAdobeString(workspaceDetails.CleanFailedFonts),
                SkippedFontCount = ToAdobeString(workspaceDetails.SkippedFonts),
                AssetModTimeTaken = ToAdobeString(workspaceDetails.TimeElapsed)
            };
        }

        /// <summary>
        /// Passes the event's list through without mapping its items, so a null list stays null.
        /// </summary>
        private static List<ManagedFontInfo>? CreateFontDetails(AdobeAnalyticsEvent adobeEvent)
        {
            return adobeEvent.FontDetails;
        }

        private static AdobeAppUpdateComplete? CreateAppUpdateComplete(AdobeAnalyticsEvent adobeEvent)
        {
            if (adobeEvent.AppUpdateComplete is not AppUpdateCompleteDetails details) return null;
            return new AdobeAppUpdateComplete
            {
                CurrentAppVersion = details.CurrentAppVersion,
                UpdateSource = details.UpdateSource,
                UpdatedTimestamp = details.UpdatedTimestamp,
                UpdateEnabledTimestamp = details.UpdateEnabledTimestamp
            };
        }

        private static AdobeAppUpdateFailure? CreateAppUpdateFailure(AdobeAnalyticsEvent adobeEvent)
        {
            if (adobeEvent.AppUpdateFailure is not AppUpdateFailureDetails details) return null;
            return new AdobeAppUpdateFailure
            {
                FailureType = details.FailureType,
                FailureMessage = details.FailureMessage
            };
        }

        /// <summary>
        /// Unlike most builders this checks OfflineMode for null instead of using a type pattern,
        /// then copies the four offline fields.
        /// </summary>
        private static AdobeOfflineMode? CreateOfflineMode(AdobeAnalyticsEvent adobeEvent)
        {
            if (adobeEvent.OfflineMode is null) return null;
            return new AdobeOfflineMode
            {
                LastSuccessfulNetworkExchange = adobeEvent.OfflineMode.LastSuccessfulNetworkExchange,
                NoContactEntry = adobeEvent.OfflineMode.NoContactEntry,
                NoContactExit = adobeEvent.OfflineMode.NoContactExit,
                NoContactDuration = adobeEvent.OfflineMode.NoContactDuration
            };
        }

        /// <summary>
        /// Always returns details even when the event has none: the three justification fields
        /// become null and Success defaults to true. bool.ToString gives "True" or "False", so
        /// ToLowerInvariant makes it "true" or "false". Source comes from SourceServiceName in
        /// options, not from the event.
        /// </summary>
        private AdobeApiDetails CreateApiDetails(AdobeAnalyticsEvent adobeEvent)
        {
            var api = adobeEvent.ApiDetails;
            return new AdobeApiDetails
            {
                ProcessingFor = api?.ProcessingFor,
                UserJustification = api?.UserJustification,
                OtherJustification = api?.OtherJustification,
                Source = _options.SourceServiceName,
                Success = (api?.Success ?? true).ToString().ToLowerInvariant(),
                TimeOfEvent = adobeEvent.Timestamp.ToString(_options.DateFormat,
                    System.Globalization.CultureInfo.InvariantCulture)
            }; 
        }

        private AppDetails CreateAppDetails(
            AdobeAnalyticsEvent adobeEvent,
            AnalyticsContextSnapshot context)
        {
            // Device and app fields come from the context snapshot. Only the timestamp comes from
            // the event and DeliverySurface from options.
            return new AppDetails
            {
                AppName = context.AppName,
                Arch = context.Architecture,
                ClientVersion = context.AppVersion,
                CpuType = context.CpuType,
                DeliverySurface = _options.DeliverySurface,
                DeviceID = context.DeviceId,
                OperatingSystem = context.OperatingSystem,
                OperatingSystemVersion = context.OsVersion,
                Platform = context.Platform,
                TimestampUtc = adobeEvent.Timestamp.ToString(_options.DateFormat,
                    System.Globalization.CultureInfo.InvariantCulture),
                InstallationId = context.UserInstallationId,
                Environment = context.Environment
            };
        }

        /// <summary>
        /// Builds a one-entry map keyed by EventType with a count of 1, so an EventType of X gives
        /// { X: Value 1 }. A null EventType would make the dictionary indexer throw
        /// ArgumentNullException.
        /// </summary>
        private static Dictionary<string, EventCount> CreateEvents(AdobeAnalyticsEvent adobeEvent)
        {
            var events = new Dictionary<string, EventCount>();
            string eventKey = adobeEvent.EventType;
            events[eventKey] = new EventCount() { Value = 1 };

            return events;
        }

        /// <summary>
        /// Converts an int? to a string, returning null when the value is null so the field is omitted from JSON.
        /// </summary>
        private static string? ToAdobeString(int? value)
            => value?.ToString(System.Globalization.CultureInfo.InvariantCulture);

        /// <summary>
        /// Converts a long? to a string, returning null when the value is null so the field is omitted from JSON.
        /// </summary>
        private static string? ToAdobeString(long? value)
            => value?.ToString(System.Globalization.CultureInfo.InvariantCulture);

        private static AdobePageError? CreatePageError(AdobeAnalyticsEvent adobeEvent)
        {
            if (adobeEvent.PageError is null) return null;
            return new AdobePageError
            {
                ErrorCode = adobeEvent.PageError.ErrorCode,
                ErrorMessage = adobeEvent.PageError.ErrorMessage,
                ErrorType = adobeEvent.PageError.ErrorType
            };
        }

        /// <summary>
        /// Passes the event's font list through unchanged, so null stays null and the section is
        /// then absent.
        /// </summary>
        private static List<FontInfo>? CreateFontList(AdobeAnalyticsEvent adobeEvent)
        {
            return adobeEvent.FontList;
        }

        private static UserInfo CreateUserInfo(AnalyticsContextSnapshot context)
        {
            // The fallback applies only to null. An empty GlobalUserId is kept as empty text, yet
            // UserStatus below still treats it as Guest.
            var gblUserId = context.GlobalUserId ?? "anonymousUserGuid";
            // Nullable context strings become string.Empty to satisfy the required fields.
            // HasMultipleOrganization is true only for two or more organizations: a count of 2
            // gives "true" and AssociatedOrgCnt "2", while 1 or 0 give "false". Ecid repeats
            // DeviceId, the same value sent as AppDetails.DeviceID. SourcePlatform is always
            // "App".
            return new UserInfo
            {
                AnonymisedID = context.AnonymousSessionId,
                Ecid = context.DeviceId,
                GlobalCustId = context.GlobalCustomerId ?? string.Empty,
                GlobalUserId = gblUserId,
                UserRole = context.UserRole ?? string.Empty,
                UserOnTrial = context.IsTrialUser.ToString().ToLowerInvariant(),
                HasMultipleOrganization = (context.AssociatedOrganizationsCount > 1).ToString().ToLowerInvariant(),
                AssociatedOrgCnt = context.AssociatedOrganizationsCount.ToString(System.Globalization.CultureInfo.InvariantCulture),
                OAuthId = context.OAuthId ?? string.Empty,
                UserStatus = !string.IsNullOrEmpty(context.GlobalUserId) ? "Logged-in" : "Guest",
                UniqueUserId = context.UniqueUserId ?? string.Empty,
                SourcePlatform = "App"
            };
                
        }

        /// <summary>
        /// Company name and trial flag are always filled. Source and target orgs are set only for
        /// the three SwitchWorkspace events that carry WorkspaceSwitch data, and are null for every
        /// other event.
        /// </summary>
        private static UserOrganization? CreateUserOrganization(
            AnalyticsContextSnapshot context,
            AdobeAnalyticsEvent adobeEvent)
        {
            string? sourceOrg = null;
            string? targetOrg = null;

            if (adobeEvent.EventNameEnum is AdobeAnalyticsEventName.SwitchWorkspaceInitiate
                or AdobeAnalyticsEventName.SwitchWorkspaceSuccess
                or AdobeAnalyticsEventName.SwitchWorkspaceError)
            {
                var switchData = adobeEvent.WorkspaceSwitch;
                if (switchData is not null)
                {
                    // Blank or whitespace-only values become null and all others are trimmed, so "
                    // OrgA " becomes "OrgA".
                    sourceOrg = string.IsNullOrWhiteSpace(switchData.SourceOrg) ? null : switchData.SourceOrg.Trim();
                    targetOrg = string.IsNullOrWhiteSpace(switchData.TargetOrg) ? null : switchData.TargetOrg.Trim();
                }
            }

            return new UserOrganization
            {
                CompanyName = context.OrganizationName ?? string.Empty,
                IsTrialCompany = context.IsTrialCompany.ToString().ToLowerInvariant(),
                SourceOrg = sourceOrg,
                TargetOrg = targetOrg
            };
        }

        /// <summary>
        /// Always emits exactly one identity key, and it is never marked primary.
        /// </summary>
        private static IdentityMap CreateIdentityMap(AnalyticsContextSnapshot context)
        {
            bool isLoggedIn = !string.IsNullOrEmpty(context.GlobalUserId);

            return new IdentityMap
            {
                Key =
                [
                    new Key
                    {
                        // Logged in means a non-empty GlobalUserId. Otherwise the state is
                        // "ambiguous" and the id is the same "anonymousUserGuid" text that
                        // CreateUserInfo uses, and that check is what backs the null-forgiving
                        // operator on the id.
                        AuthenticatedState = isLoggedIn ? "authenticated" : "ambiguous",
                        Id = isLoggedIn ? context.GlobalUserId! : "anonymousUserGuid",
                        Primary = false
                    }
                ]
            };
        }

        /// <summary>
        /// Called for both the header and the body's XdmMeta, so each gets its own instance with
        /// the same configured id and a fixed content type.
        /// </summary>
        private SchemaRef CreateSchemaRef()
        {
            return new SchemaRef
            {
                Id = _options.SchemaRefId,
                ContentType = "application/vnd.adobe.xed-full+json;version=1.0"
            };
        }
    }
}
