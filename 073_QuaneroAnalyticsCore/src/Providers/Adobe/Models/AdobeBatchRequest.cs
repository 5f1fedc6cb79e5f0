/*
 * Defines the object graph that is serialized into an Adobe batch request body. A batch holds a
 * list of messages. Each message has a header naming schema, organization, dataset and source, and
 * a body whose entity carries an id, event type, identity map, timestamp and a nested block under
 * the "_telvevia" key. That block always carries API, app and user details plus an event count
 * map, and it can also carry one section per kind of event. With the shared Adobe serializer
 * options, sections left null are omitted, so a payload shows only the sections its mapper filled
 * in.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;
using Quanero.Analytics.Contracts.Models;

namespace Quanero.Analytics.Core.Providers.Adobe.Models
{
    /// <summary>
    /// Top-level envelope; the provider builds one per SendEventsAsync call from the mapped
    /// payloads.
    /// </summary>
    public sealed class AdobeBatchRequest
    {
        [JsonPropertyName("messages")]
        public required List<AdobePayload> Messages { get; init; }
    }
    /// <summary>
    /// One message per tracked event; header and body are both required, so a payload cannot be
    /// created without them.
    /// </summary>
    public sealed class AdobePayload
    {
        [JsonPropertyName("header")]
        public required Header Header { get; init; }
        [JsonPropertyName("body")]
        public required Body Body { get; init; }
    }
    /// <summary>
    /// Routing metadata for the message. The org and dataset ids travel here inside the JSON,
    /// separately from the HTTP headers the provider sets from its options.
    /// </summary>
    public sealed class Header
        {
        [JsonPropertyName("schemaRef")]
        public required SchemaRef SchemaRef { get; init; }
        [JsonPropertyName("imsOrgId")]
        public required string ImsOrgId { get; init; }
        [JsonPropertyName("datasetId")]
        public required string DatasetId { get; init; }
        [JsonPropertyName("source")]
        public required Source Source { get; init; }
    }
    public sealed class Source
    {
        [JsonPropertyName("name")]
        public required string Name { get; init; }
    }
    /// <summary>
    /// Pairs the schema reference for the entity with the entity data itself.
    /// </summary>
    public sealed class Body
    {
        [JsonPropertyName("xdmMeta")]
        public required XdmMeta XdmMeta { get; init; }
        [JsonPropertyName("xdmEntity")]
        public required XdmEntity XdmEntity { get; init; }
    }
    public sealed class XdmMeta
    {
        [JsonPropertyName("schemaRef")]
        public required SchemaRef SchemaRef { get; init; }
    }
    /// <summary>
    /// The record itself, with every member required. Id, event type and timestamp are plain
    /// strings, so their format is whatever the mapper writes.
    /// </summary>
    public sealed class XdmEntity
    {
        /// <summary>
        /// JsonPropertyName fixes the JSON name exactly, including the leading underscore, whatever
        /// the C# name is.
        /// </summary>
        [JsonPropertyName("_id")]
        public required string Id { get; init; }
        [JsonPropertyName("_telvevia")]
        public required TelveVia TelveVia { get; init; }
        [JsonPropertyName("eventType")]
        public required string EventType { get; init; }
        [JsonPropertyName("identityMap")]
        public required IdentityMap IdentityMap { get; init; }
        [JsonPropertyName("timestamp")]
        public required string Timestamp { get; init; }
    }
    /// <summary>
    /// Holds the event data. ApiDetails, AppDetails, Events and UserInfo are required on every
    /// message. The other members are event-specific sections that stay null, and are left out of
    /// the JSON, unless the mapper sets them.
    /// </summary>
    public sealed class TelveVia
    {
        [JsonPropertyName("apiDetails")]
        public required AdobeApiDetails ApiDetails { get; init; }
        [JsonPropertyName("appDetails")]
        public required AppDetails AppDetails { get; init; }
        /// <summary>
        /// Keys become JSON property names; for example, an entry with key k and Value 1 serializes
        /// as "k":{"value":1}.
        /// </summary>
        [JsonPropertyName("events")]
        public required Dictionary<string, EventCount> Events { get; init; }
        [JsonPropertyName("pageError")]
        public AdobePageError? PageError { get; init; }
        [JsonPropertyName("fontList")]
        public List<FontInfo>? FontList { get; init; }
        [JsonPropertyName("assetManagedDetails")]
        public AssetManagedDetails? AssetManagedDetails { get; init; }
        /// <summary>
        /// The C# name FontDetails serializes under the JSON name "font", next to the separate
        /// "fontList" list above.
        /// </summary>
        [JsonPropertyName("font")]
        public List<ManagedFontInfo>? FontDetails { get; init; }
        [JsonPropertyName("userInfo")]
        public required UserInfo UserInfo { get; init; }
        [JsonPropertyName("userOrganization")]
        public UserOrganization? UserOrganization { get; init; }
        /// <summary>
        /// The C# name OfflineMode maps to the JSON name "appOfflineMode", so search by the JSON
        /// name when matching a payload.
        /// </summary>
        [JsonPropertyName("appOfflineMode")]
        public AdobeOfflineMode? OfflineMode { get; init; }
        [JsonPropertyName("appUpdateComplete")]
        public AdobeAppUpdateComplete? AppUpdateComplete { get; init; }
        [JsonPropertyName("appUpdateFailure")]
        public AdobeAppUpdateFailure? AppUpdateFailure { get; init; }
        /// <summary>
        /// The explicit null initializers here and below equal the default for reference types and
        /// change nothing in the output.
        /// </summary>
        [JsonPropertyName("appInstall")]
        public AdobeAppInstall? AppInstall { get; init; } = null;
        [JsonPropertyName("appStarted")]
        public AdobeAppStarted? AppStarted { get; init; } = null;
        [JsonPropertyName("appClose")]
        public AdobeAppClose? AppClose { get; init; } = null;
        [JsonPropertyName("appCrash")]
        public AdobeAppCrash? AppCrash { get; init; }
        [JsonPropertyName("appUninstall")]
        public AdobeAppUninstall? AppUninstall { get; init; } = null;
        [JsonPropertyName("pageInfo")]
        public AdobePageInfo? PageInfo { get; init; } = null;
    }

    // Actual payloads for different events

    // Lifecycle Events
    public sealed class AdobeAppInstall
    {
        /// <summary>
        /// Install details are free-form strings; nothing in the type limits them to the values
        /// named in the trailing comments.
        /// </summary>
        [JsonPropertyName("installStatus")]
        public required string InstallStatus { get; init; }

        [JsonPropertyName("installationType")]
        public required string InstallationType { get; init; } // Fresh, IntuneManaged etc

        [JsonPropertyName("installerSource")]
        public required string InstallerSource { get; init; } // UserDownload, MSIX, MSI etc
    }

    /// <summary>
    /// Durations and first-launch flags here are strings, so they serialize as JSON strings, for
    /// example "1250" rather than 1250.
    /// </summary>
    public sealed class AdobeAppStarted
    {
        [JsonPropertyName("launchType")]
        public required string LaunchType { get; init; } // ColdLaunch, WarmLaunch
        [JsonPropertyName("launchSource")]
        public required string LaunchSource { get; init; } // Desktop, StartMenu etc
        [JsonPropertyName("appSessionId")]
        public required string AppSessionId { get; init; }
        /// <summary>
        /// The only optional member of this section; it is omitted when null, while the required
        /// flags are always present.
        /// </summary>
        [JsonPropertyName("startupDurationMilliseconds")]
        public string? StartupDurationMilliseconds { get; init; }
        [JsonPropertyName("isFirstLaunchAfterInstall")]
        public required string IsFirstLaunchAfterInstall { get; init; }
        [JsonPropertyName("isFirstLaunchAfterUpdate")]
        public required string IsFirstLaunchAfterUpdate { get; init; }
    }

    /// <summary>
    /// Only AppUptimeSeconds is optional and dropped when null; the other four members are
    /// required.
    /// </summary>
    public sealed class AdobeAppClose
    {
        [JsonPropertyName("closeType")]
        public required string CloseType { get; init; } // active, passive
        [JsonPropertyName("closeMethod")]
        public required string CloseMethod { get; init; } // UserAction, Shutdown etc
        [JsonPropertyName("closeReason")]
        public required string CloseReason { get; init; } // Normal
        [JsonPropertyName("appSessionId")]
        public required string AppSessionId { get; init; }
        [JsonPropertyName("appUptimeSeconds")]
        public string? AppUptimeSeconds { get; init; }
    }

    /// <summary>
    /// Only crash type, crash reason and crash session id are required; error code, message, stack
    /// trace, uptime and last screen are omitted when null.
    /// </summary>
    public sealed class AdobeAppCrash
    {
        [JsonPropertyName("crashType")]
        public required string CrashType { get; init; } // Unhandled
        [JsonPropertyName("crashReason")]
        public required string CrashReason { get; init; } // Exception          
        [JsonPropertyName("errorCode")]
        public string? ErrorCode { get; init; } = null;
        [JsonPropertyName("errorMessage")]
        public string? ErrorMessage { get; init; } = null;
        /// <summary>
        /// A stack trace goes out as one string; the relaxed encoder in the shared options keeps
        /// most punctuation literal, while quotes, backslashes and line breaks are still escaped.
        /// </summary>
        [JsonPropertyName("stackTrace")]
        public string? StackTrace { get; init; } = null;
        [JsonPropertyName("crashSessionId")]
        public required string CrashSessionId { get; init; }
        [JsonPropertyName("appUptimeSeconds")]
        public string? AppUptimeSeconds { get; init; } = null;
        [JsonPropertyName("lastKnownScreen")]
        public string? LastKnownScreen { get; init; } = null;
    }

    /// <summary>
    /// Only the status is required; reason and source are omitted when left null.
    /// </summary>
    public sealed class AdobeAppUninstall
    {
        [JsonPropertyName("uninstallStatus")]
        public required string UninstallStatus { get; init; } // success, failed, cancel
        [JsonPropertyName("uninstallReason")]
        public string? UninstallReason { get; init; } = null;  // UserAction
        [JsonPropertyName("uninstallerSource")]
        public string? UninstallerSource { get; init; } = null;
    }

    // Page metadata
    public sealed class AdobePageInfo
    {
        /// <summary>
        /// Every page field is optional, so an AdobePageInfo with nothing set still serializes as
        /// an empty object {} whenever the section itself is non-null.
        /// </summary>
        [JsonPropertyName("pageName")]
        public string? PageName { get; init; } = null;
        [JsonPropertyName("pageSection")]
        public string? PageSection { get; init; } = null;
        [JsonPropertyName("webCountry")]
        public string? WebCountry { get; init; } = null;
        [JsonPropertyName("webLanguage")]
        public string? WebLanguage { get; init; } = null;
        /// <summary>
        /// PageUrl maps to the JSON name "pageURL", with "URL" in upper case.
        /// </summary>
        [JsonPropertyName("pageURL")]
        public string? PageUrl { get; init; } = null;
    }

    /// <summary>
    /// Version, source and update time are required strings; only the enabled timestamp may be left
    /// out.
    /// </summary>
    public sealed class AdobeAppUpdateComplete
    {
        [JsonPropertyName("currentAppVersion")]
        public required string CurrentAppVersion { get; init; }
        [JsonPropertyName("updateSource")]
        public required string UpdateSource { get; init; }
        [JsonPropertyName("updatedTimestamp")]
        public required string UpdatedTimestamp { get; init; }
        [JsonPropertyName("updateEnabledTimestamp")]
        public string? UpdateEnabledTimestamp { get; init; }

    }
    /// <summary>
    /// Both members are required, so a failure record always states a type and a message.
    /// </summary>
    public sealed class AdobeAppUpdateFailure
    {
        [JsonPropertyName("failureType")]
        public required string FailureType { get; init; }
        [JsonPropertyName("failureMessage")]
        public required string FailureMessage { get; init; }
    }
    /// <summary>
    /// Counts in this section are strings and serialize quoted. AssetModInitiator and
    /// AssetModTrigger default to "System" and "Switch Workspace", so they appear in the JSON even
    /// when the mapper never sets them; only an explicit null removes them.
    /// </summary>
    public sealed class AssetManagedDetails
    {
        [JsonPropertyName("assetSource")]
        public string? AssetSource { get; init; }
        [JsonPropertyName("assetType")]
        public string? AssetType { get; init; }
        [JsonPropertyName("totalInstalledAssetCount")]
        public string? TotalInstalledAssetCount { get; init; }
        [JsonPropertyName("assetSourceBifercation")]
        public string? AssetSourceBifercation { get; init; }
        [JsonPropertyName("activatedFontCount")]
        public string? ActivatedFontCount { get; init; }
        [JsonPropertyName("activatedFailedCount")]
        public string? ActivatedFailedCount { get; init; }
        [JsonPropertyName("deactivatedFontCount")]
        public string? DeactivatedFontCount { get; init; }
        [JsonPropertyName("deactivatedFailedCount")]
        public string? DeactivatedFailedCount { get; init; }
        [JsonPropertyName("skippedFontCount")]
        public string? SkippedFontCount { get; init; }
        [JsonPropertyName("deliveryMode")]
        public string? DeliveryMode { get; init; }

        /// <summary>
        /// How long the asset modification process took.
        /// </summary>
        [JsonPropertyName("assetModTimeTaken")]
        public string? AssetModTimeTaken { get; init; }
        /// <summary>
        /// Who initiated the asset modification. E.g. "User", "System-Refresh", "System-SwitchWorkspace"
        /// </summary>
        [JsonPropertyName("assetModInitiator")]
        public string? AssetModInitiator { get; init; } = "System";
        /// <summary>
        /// What triggered the asset modification, e.g. "Button Click", "Switch Workspace", "App Startup"
        /// </summary>
        [JsonPropertyName("assetModTrigger")]
        public string? AssetModTrigger { get; init; } = "Switch Workspace";

    }
    /// <summary>
    /// All three members are required, so a page error always sends a code, a message and a type.
    /// </summary>
    public sealed class AdobePageError
    {
        [JsonPropertyName("errorCode")]
        public required string ErrorCode { get; init; }
        [JsonPropertyName("errorMessage")]
        public required string ErrorMessage { get; init; }
        [JsonPropertyName("errorType")]
        public required string ErrorType { get; init; }
    }
    /// <summary>
    /// Success and TimeOfEvent are required strings, including the success flag; the justification
    /// and source fields are optional and omitted when null.
    /// </summary>
    public sealed class AdobeApiDetails
    {
        [JsonPropertyName("processingFor")]
        public string? ProcessingFor { get; init; } = null;
        [JsonPropertyName("userJustification")]
        public string? UserJustification { get; init; } = null;
        [JsonPropertyName("otherJustification")]
        public string? OtherJustification { get; init; } = null;
        [JsonPropertyName("source")]
        public string? Source { get; init; }
        [JsonPropertyName("success")]
        public required string Success { get; init; }
        [JsonPropertyName("timeOfEvent")]
        public required string TimeOfEvent { get; init; }
    }
    /// <summary>
    /// Every member is required. DeviceID is sent under the JSON name "machineId", and TimestampUtc
    /// is sent under "timestampUTC".
    /// </summary>
    public sealed class AppDetails
    {
        [JsonPropertyName("appName")]
        public required string AppName { get; init; }
        [JsonPropertyName("arch")]
        public required string Arch { get; init; }
        [JsonPropertyName("clientVersion")]
        public required string ClientVersion { get; init; }
        [JsonPropertyName("cpuType")]
        public required string CpuType { get; init; }
        [JsonPropertyName("deliverySurface")]
        public required string DeliverySurface { get; init; }
        [JsonPropertyName("machineId")]
        public required string DeviceID { get; init; }
        [JsonPropertyName("operatingSystem")]
        public required string OperatingSystem { get; init; }
        [JsonPropertyName("operatingSystemVersion")]
        public required string OperatingSystemVersion { get; init; }
        [JsonPropertyName("platform")]
        public required string Platform { get; init; }
        [JsonPropertyName("timestampUTC")]
        public required string TimestampUtc { get; init; }
        [JsonPropertyName("installationId")]
        public required string InstallationId { get; init; }
        [JsonPropertyName("environment")]
        public required string Environment { get; init; }
    }
    /// <summary>
    /// Wraps a count so that each entry in the events map serializes as an object with one value
    /// field. Unlike most fields here, the value is an int and is written as a JSON number.
    /// </summary>
    public sealed class EventCount
    {
        [JsonPropertyName("value")]
        public required int Value { get; init; }
    }
}
