/*
 * Stores, reads and deletes named string values for a vault on Windows, routing each call by the
 * backend that the vault helper reports for the vault id. Registry backends keep values under a
 * "Software\<RegistryKeyName>" subkey of either the user or the system root key returned by the
 * registry service. The SecretService backend instead passes the vault's "Package" and "Service"
 * config entries plus the key name to the secure key store wrapper. Each public method looks the
 * definition up again on every call, so nothing about a vault is cached here. Exceptions that are
 * already VaultException pass through, and any other failure is wrapped in a VaultException
 * carrying the vault id.
 */
using Quanero.Shareable.Contracts.Configurations;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Errors;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.Shareable.Core;

/// <summary>
/// The platform attribute makes the .NET platform analyzer warn when this class is used from code
/// not guarded for Windows.
/// </summary>
[System.Runtime.Versioning.SupportedOSPlatform("Windows")]
public class KeyValueVaultWin : IKeyValueVault
{
    public KeyValueVaultWin(IRegistryService registryService, ISecureKeyStoreWrapper keyringWrapper, IVaultHelper vaultHelper)
    {
        _registryService = registryService;
        _keyringWrapper = keyringWrapper;
        _vaultHelper = vaultHelper;
    }

    /// <summary>
    /// Removes keyName from whichever store the vault's backend selects; a missing
    /// "RegistryKeyName", "Package" or "Service" config entry throws KeyNotFoundException from the
    /// Dictionary indexer, which the catch below turns into a VaultException.
    /// </summary>
    public void Delete(VaultId vault, string keyName)
    {
        try
        {
            VaultDefinition vaultDef = _vaultHelper.GetDefinition(vault);
            switch (vaultDef.Backend)
            {
                case VaultBackend.WinRegistryUser:
                    // The lambda is invoked immediately on the next line, so it behaves like
                    // inline code and its exceptions still reach the surrounding catch.
                    Action deleteAction = () =>
                    {
                        string regKey = GetUserRegistryKeyPath(vaultDef.Config);
                        _registryService.DeleteKeyValue(regKey, keyName);
                    };
                    deleteAction();
                    break;

                case VaultBackend.WinRegistryMachine:
                    Action deleteAction1 = () =>
                    {
                        string regKey = GetSystemRegistryKeyPath(vaultDef.Config);
                        _registryService.DeleteKeyValue(regKey, keyName);
                    };
                    deleteAction1();
                    break;

                case VaultBackend.SecretService:
                    Action deleteAction2 = () =>
                    {
                        _keyringWrapper.DeletePassword(vaultDef.Config["Package"], vaultDef.Config["Service"], keyName);
                    };
                    deleteAction2();
                    break;

                default:
                    // Thrown inside the try, so the catch filter decides whether it is rethrown as
                    // is or wrapped.
                    throw new VaultNotSupportedException(vault, $"Vault backend {vaultDef.Backend} not supported on Windows.");
            }
        }
        catch (Exception e) when (e is not VaultException)
        {
            // The filter lets VaultException and its subtypes escape unwrapped, so a vault error
            // is never nested inside another; the original exception is kept as the inner
            // exception.
            throw new VaultException(vault, "Failed to delete keys from Windows vault", e);
        }
    }

    /// <summary>
    /// The local functions are typed string?, so whatever the registry service or key store
    /// returns, including null, is handed back to the caller as is.
    /// </summary>
    public string GetValue(VaultId vault, string keyName)
    {
        try
        {
            VaultDefinition vaultDef = _vaultHelper.GetDefinition(vault);

            return GetKeyForBackend(vaultDef);
        }
        catch (Exception e) when (e is not VaultException)
        {
            throw new VaultException(vault, "Failed to get value from Windows vault", e);
        }

        // These local functions capture vault and keyName from the enclosing method and run inside
        // its try, so their failures are wrapped the same way as in Delete and SetValue.
        string? GetKeyForBackend(VaultDefinition vaultDef)
        {
            switch (vaultDef.Backend)
            {
                case VaultBackend.WinRegistryUser:
                    return GetKeyFuncForWinUser(vaultDef);

                case VaultBackend.WinRegistryMachine:
                    return GetKeyFuncForWinMachine(vaultDef);

                case VaultBackend.SecretService:
                    return GetKeyFuncForSecretService(vaultDef);

                default:
                    throw new VaultNotSupportedException(vault, $"Vault backend {vaultDef.Backend} not supported on Windows.");
            }
        }

        string? GetKeyFuncForSecretService(VaultDefinition vaultDef)
        {
            return _keyringWrapper.GetPassword(vaultDef.Config["Package"], vaultDef.Config["Service"], keyName);
        }

        string? GetKeyFuncForWinMachine(VaultDefinition vaultDef)
        {
            string regKey = GetSystemRegistryKeyPath(vaultDef.Config);
            return _registryService.GetKeyValue(regKey, keyName);
        }

        string? GetKeyFuncForWinUser(VaultDefinition vaultDef)
        {
            string regKey = GetUserRegistryKeyPath(vaultDef.Config);
            return _registryService.GetKeyValue(regKey, keyName);
        }
    }

    /// <summary>
    /// Writes value under keyName using the same backend routing and config requirements as Delete.
    /// </summary>
    public void SetValue(VaultId vault, string keyName, string value)
    {
        try
        {
            VaultDefinition vaultDef = _vaultHelper.GetDefinition(vault);
            switch (vaultDef.Backend)
            {
                case VaultBackend.WinRegistryUser:
                    Action setAction = () =>
                    {
                        string regKey = GetUserRegistryKeyPath(vaultDef.Config);
                        _registryService.SetKeyValue(regKey, keyName, value);
                    };
                    setAction();
                    break;

                case VaultBackend.WinRegistryMachine:
                    Action setAction1 = () =>
                    {
                        string regKey = GetSystemRegistryKeyPath(vaultDef.Config);
                        _registryService.SetKeyValue(regKey, keyName, value);
                    };
                    setAction1();
                    break;

                case VaultBackend.SecretService:
                    Action setAction2 = () =>
                    {
                        _keyringWrapper.SetPassword(vaultDef.Config["Package"], vaultDef.Config["Service"], keyName, value);
                    };
                    setAction2();
                    break;

                default:
                    throw new VaultNotSupportedException(vault, $"Vault backend {vaultDef.Backend} not supported on Windows.");
            }
        }
        catch (Exception e) when (e is not VaultException)
        {
            throw new VaultException(vault, "Failed to set value in Windows vault", e);
        }
    }

    /// <summary>
    /// Builds the user-scope key path: if the registry service returns root R and RegistryKeyName
    /// is "MyApp", the result is "R\Software\MyApp".
    /// </summary>
    private string GetUserRegistryKeyPath(Dictionary<string, string> config)
    {
        string userKey = _registryService.GetUserRegistryKey();
        return userKey + "\\Software\\" + config["RegistryKeyName"];
    }

    /// <summary>
    /// Same composition as the user path but rooted at the key returned by GetSystemRegistryKey.
    /// </summary>
    private string GetSystemRegistryKeyPath(Dictionary<string, string> config)
    {
        string userKey = _registryService.GetSystemRegistryKey();
        return userKey + "\\Software\\" + config["RegistryKeyName"];
    }

    /// <summary>
    /// Dependencies are assigned once in the constructor and shared by all three operations.
    /// </summary>
    private IRegistryService _registryService;

    private ISecureKeyStoreWrapper _keyringWrapper;
    private IVaultHelper _vaultHelper;
}
