using Microsoft.Extensions.Logging;
using Quanero.OAuth.Contracts.Interfaces;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using Quanero.Shareable.Core.Helpers;

namespace Quanero.OAuth.Core;

/// <summary>
/// Secure token storage implementation using the encrypted IKeyValueVault infrastructure.
/// Delegates all crypto and storage responsibilities to IKeyValueVault via dependency injection.
/// Stores tokens with keys derived from hashing userId + keyName.
/// </summary>
public class SecureTokenStore(
    IKeyValueVault keyValueVault,
    IHashCalculatorFactory hashCalculatorFactory,
    ILogger<SecureTokenStore> logger) : ISecureTokenStore
{
    /// <summary>
    /// Created once and reused for every key derivation.
    /// </summary>
    private readonly IHashCalculator _sha256HashCalculator = hashCalculatorFactory.Create(HashAlgorithm.Sha256);
    /// <summary>
    /// All users share one vault, so the hashed key name is the only thing separating one user's
    /// tokens from another's.
    /// </summary>
    private const VaultId VaultIdentifier = VaultId.QuaneroOAuthService;

    /// <summary>
    /// Both a missing value and an empty value come back as null. Any vault failure is logged and
    /// also returns null, so callers cannot tell an absent token from a read error.
    /// </summary>
    public Task<string?> GetTokenAsync(string userId, string keyName)
    {
        try
        {
            // Build vault key name by concatenating userId and keyName, then hashing
            string vaultKeyName = GetVaultKeyName(userId, keyName);
            string? value = keyValueVault.GetValue(VaultIdentifier, vaultKeyName);

            // Return null if empty
            return Task.FromResult(string.IsNullOrEmpty(value) ? null : value);
        }
        catch (Exception ex)
        {
            logger.LogWarning(ex, "Failed to read token {KeyName}", keyName);
            return Task.FromResult<string?>(null);
        }
    }

    /// <summary>
    /// Failures are logged and reported as false. Only keyName is logged, never the token or
    /// userId.
    /// </summary>
    public Task<bool> SaveTokenAsync(string userId, string keyName, string token)
    {
        try
        {
            // Build vault key name by concatenating userId and keyName, then hashing
            string vaultKeyName = GetVaultKeyName(userId, keyName);
            keyValueVault.SetValue(VaultIdentifier, vaultKeyName, token);

            return Task.FromResult(true);
        }
        catch (Exception ex)
        {
            logger.LogWarning(ex, "Failed to save token {KeyName}", keyName);
            return Task.FromResult(false);
        }
    }

    /// <summary>
    /// Returns true whenever Delete does not throw, whether or not a value existed under that key.
    /// </summary>
    public Task<bool> RemoveTokenAsync(string userId, string keyName)
    {
        try
        {
            // Build vault key name by concatenating userId and keyName, then hashing
            string vaultKeyName = GetVaultKeyName(userId, keyName);
            keyValueVault.Delete(VaultIdentifier, vaultKeyName);

            return Task.FromResult(true);
        }
        catch (Exception ex)
        {
            logger.LogWarning(ex, "Failed to remove token {KeyName}", keyName);
            return Task.FromResult(false);
        }
    }

    /// <summary>
    /// Generates a SHA-256 hash of the concatenation of userId and keyName.
    /// </summary>
    /// <param name="userId">The user identifier.</param>
    /// <param name="keyName">The token key name.</param>
    /// <returns>The SHA-256 hash.</returns>
    private string GetVaultKeyName(string userId, string keyName)
    {
        // The '|' keeps ("ab","c") and ("a","bc") from mapping to the same key. A null userId
        // concatenates as empty, so it shares keys with "". Changing the separator or the order
        // changes every key and leaves previously stored tokens unreachable.
        string concatenated = userId + "|" + keyName;
        return _sha256HashCalculator.ComputeHash(concatenated);
    }
}
