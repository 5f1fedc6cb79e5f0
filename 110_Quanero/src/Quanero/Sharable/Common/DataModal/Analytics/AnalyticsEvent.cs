/*
 * Defines the analytics property bag and the generic event that carries it, for JSON serialization
 * with Newtonsoft. Callers can only set the public properties because their getters are private.
 * Values come back out only through serialization, which picks up each member tagged with
 * JsonProperty under the listed lower camel names. AnalyticsEvent fills the shared identity and
 * event name and attaches one property bag.
 */
using System;
using Newtonsoft.Json;

namespace Quanero.Sharable.Common.DataModal.Analytics;

public class AnalyticsProperties
{ 
    [JsonProperty("os")]
    public string OS { set; private get; }
    [JsonProperty("osVersion")]
    public string OsVersion { set; private get; }
    [JsonProperty("clientVersion")]
    public string ClientVersion { set; private get; }
    [JsonProperty("arch")]
    public string Arch { set; private get; }
    [JsonProperty("deviceId")]
    public string DeviceID { set; private get; }
    [JsonProperty("appName")]
    public string AppName { set; private get; }

    [JsonProperty("globalUserId")]
    public string GlobalUserId { set; private get; }

    [JsonProperty("email")]
    public string Email { set; private get; }

    [JsonProperty("installationId")]
    public string InstallatonID { set; private get; }
    /// <summary>
    /// Untagged private properties like this one and those below hold fixed values. Under default
    /// Newtonsoft member selection they stay out of the JSON, since they are neither public nor
    /// attributed.
    /// </summary>
    private string Domain { get; } = null;
    private double? PageLoadTime { get; } = null;
    private int? ExtGroupLength { get; } = null;
    private int? LocalFontCount { get; } = null;
    private string Status { get; } = "HLS";
    [JsonProperty("userJustification")]
    public string UserJustification { set; private get; }
    [JsonProperty("otherJustification")]
    public string OtherJustification { set; private get; }
    private string Notification { get; } = null;
    private string SelectedPath { get; } = null;
    private string DownloadPath { get; } = null;
    private string Font { get; } = null;
    private string RemoveSource { get; } = null;
    private string ActuationSource { get; } = null;
    private string FoundryId { get; } = null;
    private bool? EndCstUrl { get; } = null;
    /// <summary>
    /// Captured when the bag is constructed, in UTC with millisecond precision and a literal Z
    /// suffix; like its untagged neighbours, it is not written to the JSON.
    /// </summary>
    private string TriggerDate { get; } = DateTime.UtcNow.ToString("yyyy-MM-dd'T'HH:mm:ss.fff'Z'");
    private string UserSelection { get; } = null;
    private string UsageType { get; } = null;
    private string Contact { get; } = null;
    private string Language { get; } = null;
    // Set by the older sync chain (062).
    [JsonProperty("trigger")]
    public string Trigger { set; private get; }
    /// <summary>
    /// Nullable counts and flags such as this one are written as null when unset, unless the
    /// serializer settings drop null values.
    /// </summary>
    [JsonProperty("installedCount")]
    public int? InstalledCount { set; private get; }
    [JsonProperty("syncServiceCount")]
    public int? SyncServiceCount { set; private get; }
    [JsonProperty("fontId")]
    public string FontId { set; private get; }
    [JsonProperty("md5")]
    public string Md5 { set; private get; }
    [JsonProperty("familyId")]
    public string FamilyId { set; private get; }
    [JsonProperty("postScriptName")]
    public string PostScriptName { set; private get; }
    [JsonProperty("processingFor")]
    public string ProcessingFor { set; private get; }
    [JsonProperty("success")]
    public bool? Success { set; private get; }
    [JsonProperty("message")]
    public string Message { set; private get; }
}

/// <summary>
/// A generic event whose Properties value is emitted under "properties", next to the base identity,
/// timestamp and event fields.
/// </summary>
public class AnalyticsEvent : BaseAnalyticsEvent
{
    /// <summary>
    /// Read and written from outside; serialized as "properties".
    /// </summary>
    [JsonProperty("properties")]
    public AnalyticsProperties Properties
    {
        get => _properties;
        set => _properties = value;
    }

    private AnalyticsProperties _properties;

    public AnalyticsEvent(string identity, AnalyticsEventName analyticsEventName, AnalyticsProperties properties)
    {
        Identity = identity;
        // The enum member's name becomes the event string.
        Event = analyticsEventName.ToString();
        Properties = properties;
    }
}
