/*
 * Holds the fields every analytics event serializes: identity, event name, and a read-only
 * timestamp fixed at construction in UTC, formatted to milliseconds with a trailing Z.
 */
using System;
using Newtonsoft.Json;

namespace Quanero.Sharable.Common.DataModal.Analytics;

public class BaseAnalyticsEvent
{
    [JsonProperty("identity")]
    public string Identity
    {
        get => _identity;
        set => _identity = value;
    }

    private string _identity;
    private readonly string _timestamp = DateTime.UtcNow.ToString("yyyy-MM-dd'T'HH:mm:ss.fff'Z'");
    [JsonProperty("timestamp")]
    public string Timestamp => _timestamp;
    [JsonProperty("event")]
    public string Event { get; set; }
}
