/*
 * Supplies a per-installation identifier, read once in the constructor from the local telemetry
 * vault through the key manager. The key manager creates and stores a 12-byte hex key there when
 * none exists.
 */
using Quanero.Shareable.Contracts.Configurations;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;
using System;

namespace Quanero.Shareable.Core;

public class InstallationInfo : IInstallationInfo
{
    private const int InstallationIdLength = 25;
    private const string InstallationIdKey = "InstallationId";
    private readonly IKeyManager _keyManager;

    public InstallationInfo(IKeyManager keyManager)
    {
        _keyManager = keyManager;
        UserInstallationId = GetUserInstallationId();
    }

    public string UserInstallationId { get; }

    private string GetUserInstallationId()
    {
        var keyRetrievalInput = new KeyRetrievalInput
        {
            VaultToUse = VaultId.LocalTelemetry,
            KeyName = InstallationIdKey,
            Length = 12,
            KeyType = KeyType.Hex,
            UseIfExists = true
        };

        var result = _keyManager.GetOrCreateKey(keyRetrievalInput);
        // The identifier is capped at 25 characters. A new 12-byte hex key is 24 characters and
        // passes through unchanged, while a longer stored value is cut.
        return result.Key[..Math.Min(result.Key.Length, InstallationIdLength)];
    }
}
