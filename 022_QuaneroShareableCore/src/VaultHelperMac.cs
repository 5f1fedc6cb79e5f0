/*
 * Maps each vault id to its macOS storage definition: the backend kind plus named settings. The
 * map is built once from VaultConfigOptions when the helper is constructed and held in an
 * immutable dictionary. GetDefinition is a plain lookup that throws VaultException for an id with
 * no entry.
 */
using Microsoft.Extensions.Options;
using Quanero.Shareable.Contracts.Configurations;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Errors;
using Quanero.Shareable.Contracts.Interfaces;
using System.Collections.Generic;
using System.Collections.Immutable;

namespace Quanero.Shareable.Core;

public class VaultHelperMac : IVaultHelper
{
    private readonly ImmutableDictionary<VaultId, VaultDefinition> _vaultDefinitionsMac;

    public VaultHelperMac(IOptions<VaultConfigOptions> options)
    {
        // V116 and V118 share the same PlistName and differ only in backend, Plist versus
        // PlistToken. NextGen uses plain Plist with its own NextGenPlistName. Options are read
        // here once, so later option changes are not seen by this instance.
        var vaultDefinitions = new[]
        {
            new KeyValuePair<VaultId, VaultDefinition>(VaultId.Keyring, new VaultDefinition(VaultId.Keyring, VaultBackend.Keyring, new Dictionary<string, string>() { { "Package", options.Value.KeyringPackageName }, { "Service", options.Value.KeyringServiceName } })),
            new KeyValuePair<VaultId, VaultDefinition>(VaultId.V116, new VaultDefinition(VaultId.V116, VaultBackend.Plist, new Dictionary<string, string>() { { "PlistName", options.Value.PlistName } })),
            new KeyValuePair<VaultId, VaultDefinition>(VaultId.V118, new VaultDefinition(VaultId.V118, VaultBackend.PlistToken, new Dictionary<string, string>() { { "PlistName", options.Value.PlistName } })),
            new KeyValuePair<VaultId, VaultDefinition>(VaultId.NextGen, new VaultDefinition(VaultId.NextGen, VaultBackend.Plist, new Dictionary<string, string>() { { "PlistName", options.Value.NextGenPlistName } }))
        };

        _vaultDefinitionsMac = ImmutableDictionary.CreateRange(vaultDefinitions);
    }

    public VaultDefinition GetDefinition(VaultId vaultId)
    {
        // Only the four ids registered in the constructor resolve; any other id throws.
        if (_vaultDefinitionsMac.TryGetValue(vaultId, out VaultDefinition? definition))
            return definition;

        throw new VaultException(vaultId, "Vault definition not found");
    }
}
