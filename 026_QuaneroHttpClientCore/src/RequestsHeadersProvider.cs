using System.Collections.Concurrent;
using Microsoft.Extensions.Logging;
using Quanero.HttpClient.Contracts.Enums;
using Quanero.HttpClient.Contracts.Interfaces;

namespace Quanero.HttpClient.Core;

/// <summary>
/// Builds the header set for one request from direct headers and registered providers. Each call
/// returns a new dictionary.
/// </summary>
public class RequestsHeadersProvider : IRequestsHeadersProvider
{
    private readonly IHeaderProviderRegistry _registry;
    private readonly ILogger<RequestsHeadersProvider> _logger;
    /// <summary>
    /// Concurrent so that AddHeader and RemoveHeader can run while requests enumerate it. Keys
    /// compare case-sensitively, so names that differ only in case stay separate entries.
    /// </summary>
    private readonly ConcurrentDictionary<string, string> _directHeaders = new ConcurrentDictionary<string, string>();

    public RequestsHeadersProvider(
        IHeaderProviderRegistry registry,
        ILogger<RequestsHeadersProvider> logger)
    {
        _registry = registry;
        _logger = logger;
    }

    /// <summary>
    /// Adds or updates a direct header that will be applied to all outgoing requests with HIGHEST priority.
    /// </summary>
    /// <param name="key">The header name.</param>
    /// <param name="value">The header value.</param>
    public void AddHeader(string key, string value)
    {
        _directHeaders[key] = value;
    }

    /// <summary>
    /// Removes a direct header by name.
    /// </summary>
    /// <param name="key">The header name to remove.</param>
    public void RemoveHeader(string key)
    {
        // Removing a name that is not present does nothing.
        _directHeaders.TryRemove(key, out _);
    }

    /// <summary>
    /// Gets all headers that should be applied to the outgoing request, respecting priorities:
    /// 1. Direct headers (AddHeader/RemoveHeader) - HIGHEST PRIORITY
    /// 2. Dynamic providers (IHeaderProvider) - Sorted by registration order or explicit order.
    /// </summary>
    /// <param name="request">The request message.</param>
    /// <param name="mergeStrategy">Strategy for merging header values when multiple providers have the same header.</param>
    /// <returns>Dictionary of headers to apply.</returns>
    public async Task<IDictionary<string, string>> GetHeadersAsync(
        HttpRequestMessage request,
        HeaderMergeStrategy mergeStrategy)
    {
        var allHeaders = new Dictionary<string, string>();
        var directKeys = new HashSet<string>();

        // STEP 1: Add direct headers (HIGHEST PRIORITY)
        foreach (var header in _directHeaders)
        {
            // Direct headers go in first. A provider header with the same name never replaces
            // them, whatever the strategy.
            allHeaders[header.Key] = header.Value;
            directKeys.Add(header.Key);
        }

        // STEP 2: Add dynamic providers in order (already sorted by priority)
        var providers = _registry.GetProviders();

        // Process each provider
        foreach (var provider in providers)
        {
            try
            {
                _logger.LogDebug("Executing header provider: {ProviderName}", provider.Name);
                // Providers are awaited one after another in registry order. One that throws
                // contributes nothing, and the rest still run.
                var providerHeaders = await provider.GetHeadersAsync(request).ConfigureAwait(false);

                // Merge headers according to strategy
                foreach (var (key, value) in providerHeaders)
                {
                    if (directKeys.Contains(key))
                    {
                        continue;
                    }

                    // MergeHeader runs inside this try, so an unknown strategy is logged as a
                    // provider failure instead of reaching the caller.
                    MergeHeader(allHeaders, key, value, mergeStrategy);
                }
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Header provider '{ProviderName}' failed to provide headers", provider.Name);
            }
        }

        return allHeaders;
    }

    /// <summary>
    /// Merges a header according to the specified merge strategy.
    /// </summary>
    private static void MergeHeader(
        Dictionary<string, string> allHeaders,
        string key,
        string value,
        HeaderMergeStrategy strategy)
    {
        var exists = allHeaders.ContainsKey(key);

        switch (strategy)
        {
            case HeaderMergeStrategy.KeepFirst:
                // Keep the first value (don't overwrite)
                if (!exists)
                {
                    allHeaders[key] = value;
                }
                // If exists, skip (do nothing, keep first)
                break;

            case HeaderMergeStrategy.Overwrite:
                // Always overwrite with latest value
                allHeaders[key] = value;
                break;

            default:
                throw new ArgumentOutOfRangeException(nameof(strategy), strategy, "Unknown merge strategy");
        }
    }
}
