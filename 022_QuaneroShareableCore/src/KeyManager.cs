/*
 * Returns a named key from a vault, storing a newly generated key when the vault holds none or
 * reuse is not requested. If vault access throws, it falls back to a key that was never stored.
 * The result type tells callers which of these three outcomes occurred.
 */
using Microsoft.Extensions.Logging;
using Quanero.Shareable.Contracts.Configurations;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.Shareable.Core;

public class KeyManager : IKeyManager
{
    private IKeyGenerator _keyGenerator;
    private IKeyValueVault _secureVaultService;
    private ILogger<KeyManager> _logger;

    public KeyManager(IKeyGenerator keyGenerator, IKeyValueVault keyValueVault, ILogger<KeyManager> logger)
    {
        _keyGenerator = keyGenerator;
        _secureVaultService = keyValueVault;
        _logger = logger;
    }

    public KeyRetrievalResult GetOrCreateKey(KeyRetrievalInput input)
    {
        // The key is generated before the try so the catch block has a value to return. It is
        // generated even when a stored value ends up being used. An unsupported KeyType throws
        // here, outside the try, so that error reaches the caller.
        string generatedKey = GenerateKey(input.Length, input.KeyType);

        try
        {
            var value = _secureVaultService.GetValue(input.VaultToUse, input.KeyName);

            // A null or empty stored value counts as missing. When UseIfExists is false, an
            // existing value is overwritten with the new key.
            if (input.UseIfExists && !string.IsNullOrEmpty(value))
            {
                // The key already exists in the secure vault
                _logger.LogDebug("Key {KeyName} already exists in the secure vault", input.KeyName);
                return new KeyRetrievalResult
                {
                    Key = value,
                    ResultType = KeyRetrievalResultType.FetchedValueFromSecureVault
                };
            }

            // The key does not exist in the secure vault, so we generate a new key
            _logger.LogDebug("Key {KeyName} does not exist in the secure vault, generating new key", input.KeyName);
            _secureVaultService.SetValue(input.VaultToUse, input.KeyName, generatedKey);

            return new KeyRetrievalResult
            {
                Key = generatedKey,
                ResultType = KeyRetrievalResultType.SetValueToSecureVault
            };
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Failed to get or create key {KeyName}", input.KeyName);

            // This key was not saved, so a later call will likely produce a different one.
            return new KeyRetrievalResult
            {
                Key = generatedKey,
                ResultType = KeyRetrievalResultType.FailedToFetchOrCreateKey_TemporaryKeyReturned
            };
        }
    }

    private string GenerateKey(int length, KeyType keyType)
    {
        // Length is a byte count, so the text is longer: 12 bytes give 24 hex characters or 16
        // Base64 characters.
        return keyType switch
        {
            KeyType.Base64 => _keyGenerator.GenerateKeyBase64(length),
            KeyType.Hex => _keyGenerator.GenerateKeyHex(length),
            _ => throw new ArgumentException("Invalid key type", nameof(keyType))
        };
    }
}
