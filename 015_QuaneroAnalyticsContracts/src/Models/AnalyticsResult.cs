namespace Quanero.Analytics.Contracts.Models;

/// <summary>
/// Result from tracking an analytics event
/// </summary>
public sealed record AnalyticsResult
{
    /// <summary>
    /// Indicates whether the event was successfully processed.
    /// </summary>
    public bool Success { get; init; }

    /// <summary>
    /// The name of the analytics provider that handled the event.
    /// </summary>
    public string ProviderName { get; init; } = string.Empty;

    /// <summary>
    /// Error message if the event processing failed.
    /// </summary>
    public string? ErrorMessage { get; init; }

    /// <summary>
    /// Exception details if the event processing failed.
    /// </summary>
    public Exception? Exception { get; init; }
}
