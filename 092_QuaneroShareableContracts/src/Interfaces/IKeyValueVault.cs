/*
 * Declares getting, setting and deleting string values by key name within a VaultId. GetValue can
 * return null.
 */
using Quanero.Shareable.Contracts.Enums;

namespace Quanero.Shareable.Contracts.Interfaces;

public interface IKeyValueVault
{
    void SetValue(VaultId vault, string keyName, string value);
    string? GetValue(VaultId vault, string keyName);
    void Delete(VaultId vault, string keyName);
}
