/*
 * Fans a batch of events out to every enabled analytics provider at once and logs each provider
 * that reports failure. The events are materialized once, and the same array goes to each
 * provider. Disabled providers are skipped, and an empty batch or the absence of enabled providers
 * ends the call early. Failures returned as results are only logged at debug level and are not
 * rethrown.
 */
using Microsoft.Extensions.Logging;
using Quanero.Analytics.Contracts.Interfaces;
using Quanero.Analytics.Contracts.Models;
using System.Linq;


namespace Quanero.Analytics.Core;

/// <inheritdoc cref="IAnalyticsService"/>
public sealed class AnalyticsService : IAnalyticsService
{
    private readonly IEnumerable<IAnalyticsProvider> _providers;
    private readonly ILogger<AnalyticsService> _logger;    

    /// <summary>
    /// Initializes a new instance of the unified analytics service.
    /// </summary>
    public AnalyticsService(
        IEnumerable<IAnalyticsProvider> providers,
        ILogger<AnalyticsService> logger)
    {
        _providers = providers;
        _logger = logger;        
    }

    /// <inheritdoc/>
    public async Task TrackEventsAsync(IEnumerable<AnalyticsEvent> events, CancellationToken cancellationToken = default)
    {
        // Materializing once stops a lazy sequence from being enumerated again for each provider
        // and gives a count for the logs.
        var eventArray = events.ToArray();

        if (eventArray.Length == 0)
        {
            _logger.LogDebug("No events to track.");
            return;
        }
               
        // IsEnabled is read anew on every call rather than cached, and GetEnabledProvidersCount
        // applies the same filter.
        var enabledProviders = _providers
            .Where(p => p.IsEnabled)
            .ToArray();
                
        if (enabledProviders.Length == 0)
        {
            _logger.LogDebug("No enabled analytics providers found. {EventCount} event(s) not sent.", eventArray.Length);
            return;
        }

        _logger.LogDebug("Tracking {EventCount} event(s) to {ProviderCount} provider(s)",
            eventArray.Length, enabledProviders.Length);

        // Providers run concurrently and WhenAll waits for all of them. A provider whose task
        // faults, instead of returning a failed result, makes this await throw, and the logging
        // loop below is then skipped.
        var results = await Task.WhenAll(enabledProviders.Select(p => p.SendEventsAsync(eventArray,
            cancellationToken)).ToArray());

        foreach (var result in results.Where(r => !r.Success))
        {
            _logger.LogDebug(
                   result.Exception,
                   "Failed to send {EventCount} event(s) to {Provider}: {Error}",
                   eventArray.Length,
                   result.ProviderName,
                   result.ErrorMessage);
        }
    }

    /// <inheritdoc/>
    public int GetEnabledProvidersCount()
    {
        return _providers.Count(p => p.IsEnabled);
    }
}
