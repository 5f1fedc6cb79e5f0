using Microsoft.IdentityModel.Tokens;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.Shareable.Core;

/// <summary>
/// Downloads and caches JWKS signing keys from JWKS endpoints.
/// Uses a named <see cref="System.Net.Http.HttpClient"/> registered via DI
/// ("JwksSigningKeyProvider") for thread-safe HTTP access.
/// Cache is shared across all consumers of the provider and expires every 1 hour.
/// </summary>
public sealed class JwksSigningKeyProvider(IHttpClientFactory httpClientFactory) : IJwksSigningKeyProvider
{
    private static readonly TimeSpan _cacheDuration = TimeSpan.FromHours(1);
    /// <summary>
    /// URIs that differ only in case share one cache entry.
    /// </summary>
    private readonly System.Collections.Concurrent.ConcurrentDictionary<string, CacheEntry> _cache =
        new(StringComparer.OrdinalIgnoreCase);

    private IHttpClientFactory httpClientFactory = httpClientFactory;

    public async Task<IReadOnlyList<SecurityKey>> GetSigningKeysAsync(
        string jwksUri,
        CancellationToken cancellationToken = default)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(jwksUri);

        // Missing or expired entries are fetched again. Concurrent misses may each download, and
        // the last write wins.
        if (_cache.TryGetValue(jwksUri, out var cached) && cached.ExpiresAt > DateTime.UtcNow)
            return cached.SigningKeys;

        var httpClient = httpClientFactory.CreateClient("JwksSigningKeyProvider");
        // Download or parse failures propagate and nothing is cached, so the next call retries.
        var json = await httpClient.GetStringAsync(jwksUri, cancellationToken).ConfigureAwait(false);

        var jwks = new JsonWebKeySet(json);
        IReadOnlyList<SecurityKey> signingKeys = [.. jwks.GetSigningKeys()];

        _cache[jwksUri] = new CacheEntry(signingKeys, DateTime.UtcNow.Add(_cacheDuration));

        return signingKeys;
    }

    private sealed record CacheEntry(IReadOnlyList<SecurityKey> SigningKeys, DateTime ExpiresAt);
}
