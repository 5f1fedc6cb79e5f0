/*
 * Registers the same four vault ids as the macOS helper but maps them to Credential Manager,
 * registry and token backends, keyed by registry names from VaultConfigOptions. Definitions are
 * fixed at construction and held in an immutable dictionary. GetDefinition throws VaultException
 * for unregistered ids.
 */
using Microsoft.Extensions.Options;
using Quanero.Shareable.Contracts.Configurations;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Errors;
using Quanero.Shareable.Contracts.Interfaces;
using System.Collections.Generic;
using System.Collections.Immutable;

namespace Quanero.Shareable.Core;

public class VaultHelperWin : IVaultHelper
{
    private readonly ImmutableDictionary<VaultId, VaultDefinition> _vaultDefinitionsWin;

    public VaultHelperWin(IOptions<VaultConfigOptions> options)
    {
        // V116 and V118 point at the same RegistryKeyName and differ only by Registry versus Token
        // backend. NextGen reads NextGenRegistryKeyName instead, and Keyring keeps the same
        // Package and Service settings used on macOS.
        var vaultDefinitions = new[]
        {
            new KeyValuePair<VaultId, VaultDefinition>(VaultId.Keyring, new VaultDefinition(VaultId.Keyring, VaultBackend.CredentialManager, new Dictionary<string, string>() { { "Package", options.Value.KeyringPackageName }, { "Service", options.Value.KeyringServiceName } })),
            new KeyValuePair<VaultId, VaultDefinition>(VaultId.V116, new VaultDefinition(VaultId.V116, VaultBackend.Registry, new Dictionary<string, string>() { { "RegistryKeyName", options.Value.RegistryKeyName } })),
            new KeyValuePair<VaultId, VaultDefinition>(VaultId.V118, new VaultDefinition(VaultId.V118, VaultBackend.Token, new Dictionary<string, string>() { { "RegistryKeyName", options.Value.RegistryKeyName } })),
            new KeyValuePair<VaultId, VaultDefinition>(VaultId.NextGen, new VaultDefinition(VaultId.NextGen, VaultBackend.Registry, new Dictionary<string, string>() { { "RegistryKeyName", options.Value.NextGenRegistryKeyName } }))
        };

        _vaultDefinitionsWin = ImmutableDictionary.CreateRange(vaultDefinitions);
    }

    public VaultDefinition GetDefinition(VaultId vaultId)
    {
        // Lookup only; ids outside the four registered here throw.
        if (_vaultDefinitionsWin.TryGetValue(vaultId, out VaultDefinition? definition))
            return definition;

        throw new VaultException(vaultId, "Vault definition not found");
    }
}
