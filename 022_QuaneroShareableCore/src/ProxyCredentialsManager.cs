using System;
using System.Collections.Concurrent;
using Microsoft.Extensions.Logging;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Contracts.Models;

namespace Quanero.Shareable.Core
{
	/// <summary>
	/// Manages proxy credentials with similar key structure as base credentials.
	/// Each proxy host gets unique Username and Password keys in the vault.
	/// Credentials are cached in memory for fast access after first retrieval.
	/// </summary>
	public class ProxyCredentialsManager : IProxyCredentialsManager
	{
		private readonly IKeyValueVault _keyVault;
		private readonly ILogger<ProxyCredentialsManager> _logger;
		/// <summary>
		/// A null value records a host known to have no stored credentials.
		/// </summary>
		private readonly ConcurrentDictionary<string, ProxyCredentials?> _credentialsCache;

		public ProxyCredentialsManager(IKeyValueVault keyVault, ILogger<ProxyCredentialsManager> logger)
		{
			_keyVault = keyVault;
			_logger = logger;
			_credentialsCache = new ConcurrentDictionary<string, ProxyCredentials?>();
		}

		/// <summary>
		/// Gets credentials for a specific proxy URI.
		/// Credentials are cached in memory after first retrieval from vault.
		/// </summary>
		/// <param name="uri">The proxy URI</param>
		/// <returns>ProxyCredentials if found, null otherwise</returns>
		public ProxyCredentials? GetCredentials(Uri uri)
		{
			try
			{
				// Only the lower-cased host is used, so scheme and port do not affect the lookup.
				var cacheKey = GetCacheKey(uri);

				// Check cache first - fast path
				if (_credentialsCache.TryGetValue(cacheKey, out var cached))
				{
					_logger.LogDebug("Retrieved proxy credentials from cache for {Host}", uri.Host);
					// This may be null, because a miss is cached too; the vault is not read again
					// for this host until SetCredentials or CleanCredentials runs.
					return cached;
				}

				// Cache miss - retrieve from vault
				var prefix = GetKeyPrefix(uri);
				var username = _keyVault.GetValue(VaultId.Default, $"{prefix}_Username");
				var password =_keyVault.GetValue(VaultId.Default, $"{prefix}_Password");

				var credentials = ProxyCredentials.Create(username, password);

				// If another thread already added this host, its entry is kept, but this call
				// still returns what it read from the vault.
				_credentialsCache.TryAdd(cacheKey, credentials);

				if (credentials is not null)
				{
					_logger.LogInformation("Retrieved Proxy Credentials From KeyVault {Host}", uri.Host);
				}

				return credentials;
			}
			catch (Exception ex)
			{
				// Any failure, including from the vault, is reported as "no credentials". Nothing
				// is cached on this path.
				_logger.LogError(ex, "Failed to retrieve proxy credentials for {Uri}", uri.AbsoluteUri);
				return null;
			}
		}

		/// <summary>
		/// Sets proxy credentials for a specific proxy URI.
		/// Updates both vault storage and in-memory cache.
		/// </summary>
		/// <param name="uri">The proxy URI</param>
		/// <param name="credentials">Credentials to store</param>
		/// <returns>True if successful</returns>
		public bool SetCredentials(Uri uri, ProxyCredentials credentials)
		{
			try
			{
				var cacheKey = GetCacheKey(uri);
				var prefix = GetKeyPrefix(uri);
				// Vault writes happen before the cache update. If either write throws, the cache
				// keeps its old entry and false is returned.
				_keyVault.SetValue(VaultId.Default, $"{prefix}_Username", credentials.Username);
				_keyVault.SetValue(VaultId.Default, $"{prefix}_Password", credentials.Password);
				_credentialsCache.AddOrUpdate(cacheKey, credentials, (_, _) => credentials);
				_logger.LogInformation("Set proxy credentials for {Host}", uri.Host);
				return true;
			}
			catch (Exception ex)
			{
				_logger.LogError(ex, "Failed to set proxy credentials for {Uri}", uri.AbsoluteUri);
				return false;
			}
		}

		/// <summary>
		/// Removes proxy credentials for a specific proxy URI.
		/// Handles missing entries gracefully.
		/// Clears both vault storage and in-memory cache.
		/// </summary>
		/// <param name="uri">The proxy URI</param>
		/// <returns>True if successful (including when credentials don't exist)</returns>
		public bool CleanCredentials(Uri uri)
		{
			try
			{
				var cacheKey = GetCacheKey(uri);
				var prefix = GetKeyPrefix(uri);
				_keyVault.Delete(VaultId.Default, $"{prefix}_Username");
				_keyVault.Delete(VaultId.Default, $"{prefix}_Password");
				// Dropping the cache entry makes the next GetCredentials read the vault again.
				_credentialsCache.TryRemove(cacheKey, out _);
				_logger.LogDebug("Cleaned proxy credentials for {Host}", uri.Host);
				return true;
			}
			catch (Exception ex)
			{
				_logger.LogError(ex, "Failed to clean proxy credentials for {Uri}", uri.AbsoluteUri);
				return false;
			}
		}

		/// <summary>
		/// Generates a cache key for a proxy URI.
		/// Uses Host as the primary key component.
		/// </summary>
		private static string GetCacheKey(Uri uri)
		{
			return uri.Host.ToLowerInvariant();
		}

		/// <summary>
		/// Generates a key prefix for a proxy URI with the same structure as base credentials.
		/// Example: https://proxy.example.com:8080 becomes "ProxyCredentials_proxy.example.com"
		/// </summary>
		/// <remarks>
		/// Port is excluded from the key generation, so the same host on different ports shares the same credentials.
		/// </remarks>
		private static string GetKeyPrefix(Uri uri)
		{
			return $"ProxyCredentials_{uri.Host.ToLowerInvariant()}";
		}
	}
}
