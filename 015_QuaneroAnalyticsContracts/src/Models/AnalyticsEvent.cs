namespace Quanero.Analytics.Contracts.Models;

/// <summary>
/// Immutable analytics event with captured context
/// </summary>
public record AnalyticsEvent
{
    /// <summary>
    /// The name of the analytics event.
    /// </summary>
    public required string EventName { get; init; }

    /// <summary>
    /// The timestamp when the event occurred.
    /// </summary>
    public DateTime Timestamp { get; init; } = DateTime.UtcNow;

    /// <summary>
    /// Snapshot of analytics context at time of event creation
    /// </summary>
    public AnalyticsContextSnapshot? CapturedContext { get; init; }

    /// <summary>
    /// Additional properties associated with the event.
    /// </summary>
    public Dictionary<string, object> Properties { get; init; } = new();

    /// <summary>
    /// Optional metadata for routing and pipeline control
    /// </summary>
    public Dictionary<string, object> Metadata { get; init; } = new();
}
