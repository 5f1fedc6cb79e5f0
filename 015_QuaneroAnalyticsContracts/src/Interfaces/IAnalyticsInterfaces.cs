using Quanero.Analytics.Contracts.Models;

namespace Quanero.Analytics.Contracts.Interfaces;

/// <summary>
/// Core provider abstraction consumed by internal services to send events.
/// </summary>
public interface IAnalyticsProvider
{
    string ProviderName { get; }
    bool IsEnabled { get; }
    Task<AnalyticsResult> SendEventsAsync(
        IEnumerable<AnalyticsEvent> events,
        CancellationToken cancellationToken = default);
}

/// <summary>
/// High-level service that tracks analytics events.
/// </summary>
public interface IAnalyticsService
{
    Task TrackEventsAsync(
        IEnumerable<AnalyticsEvent> events,
        CancellationToken cancellationToken = default);
    int GetEnabledProvidersCount();
}

/// <summary>
/// Maps analytics events to provider-specific payload types (e.g. Adobe XDM).
/// </summary>
public interface IPayloadMapper<out TPayload>
{
    TPayload MapEvent(AnalyticsEvent analyticsEvent);
}

/// <summary>
/// Holds the user context used for outgoing analytics payloads.
/// </summary>
public interface IAnalyticsContextService
{
    void SetUserContext(AnalyticsUserContext userContext);
    void ClearUserContext();
    AnalyticsContextSnapshot CreateSnapshot();
}
