/*
 * Holds settings for posting analytics to an Adobe endpoint, with six identifiers that must be set
 * at initialization plus defaults for the delivery surface, enabling, client name, timestamp
 * format and batching limits.
 */
namespace Quanero.Analytics.Contracts.Config;

public sealed class AdobeAnalyticsOptions
{
    public required string RequestUrl { get; init; }
    public required string SchemaRefId { get; init; }
    public required string DataSetId { get; init; }
    public required string SourceName { get; init; }
    public required string SourceServiceName { get; init; }
    public required string OrgId { get; init; }
    public string DeliverySurface { get; init; } = "desktop";
    public bool IsEnabled { get; init; } = true;
    public string HttpClientName { get; init; } = "AdobeAnalytics";
    /// <summary>
    /// The T and Z are literal text with three-digit milliseconds, so Z only means UTC if the
    /// formatted value already is.
    /// </summary>
    public string DateFormat { get; init; } = "yyyy-MM-dd'T'HH:mm:ss.fff'Z'";
    public int MaxBatchSize { get; init; } = 50;
    public int DebounceDelayMs { get; init; } = 2000;
    public int MaxQueueSize { get; init; } = 2000;
    /// <summary>
    /// Optional, and null unless set.
    /// </summary>
    public string? FlowId { get; init; }
}
