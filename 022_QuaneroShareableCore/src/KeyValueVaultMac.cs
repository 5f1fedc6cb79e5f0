/*
 * Stores key-value secrets on macOS by looking up each vault's definition and routing reads,
 * writes and deletes to one of three backends: a plist in the user preferences folder, a plist in
 * the system preferences folder, or the keychain through a key store wrapper. Each backend reads
 * its settings from the definition's Config dictionary, PlistName for plists and Package and
 * Service for the keychain. Any failure that is not already a VaultException is wrapped in one
 * carrying the vault ID.
 */
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Errors;
using Quanero.Shareable.Contracts.Interfaces;
using System.IO;

namespace Quanero.Shareable.Core;

public class KeyValueVaultMac(
    IPathHelper pathHelper,
    IPlistHelper plistHelper,
    ISecureKeyStoreWrapper keyringWrapper,
    IVaultHelper vaultHelper) : IKeyValueVault
{
    private IPathHelper _pathHelper = pathHelper;
    private IPlistHelper _plistHelper = plistHelper;
    private ISecureKeyStoreWrapper _keyringWrapper = keyringWrapper;
    private readonly IVaultHelper _vaultHelper = vaultHelper;

    public void Delete(VaultId vault, string keyName)
    {
        try
        {
            // The definition is looked up on every call and never cached here.
            var vaultDef = _vaultHelper.GetDefinition(vault);

            switch (vaultDef.Backend)
            {
                case VaultBackend.Plist_User:
                    // The plist helper takes a collection of key names; only this one key is
                    // passed.
                    _plistHelper.Delete([keyName], GetUserPreferencesPath(vaultDef.Config));
                    break;

                case VaultBackend.Plist_System:
                    _plistHelper.Delete([keyName], GetSystemPreferencesPath(vaultDef.Config));
                    break;

                case VaultBackend.Keychain:
                    // A missing Package or Service entry makes the dictionary indexer throw
                    // KeyNotFoundException, which the catch below wraps.
                    _keyringWrapper.DeletePassword(
                        vaultDef.Config["Package"],
                        vaultDef.Config["Service"],
                        keyName);
                    break;

                default:
                    throw new VaultNotSupportedException(vault, $"Vault backend {vaultDef.Backend} not supported on macOS.");
            }
        }
        catch (Exception ex)
        when (ex is not VaultException)
        {
            // The filter lets a VaultException or any subtype propagate as thrown, so it is not
            // wrapped twice. Any other exception is wrapped with the original kept as the inner
            // exception.
            throw new VaultException(vault, "Failed to delete keys from mac vault", ex);
        }
    }

    public string GetValue(VaultId vault, string keyName)
    {
        try
        {
            var vaultDef = _vaultHelper.GetDefinition(vault);

            string value;

            switch (vaultDef.Backend)
            {
                case VaultBackend.Plist_User:
                    // Whatever the plist helper returns for an absent key is passed through
                    // unchanged; KeyManager treats null or empty as missing.
                    value = _plistHelper.Read(keyName, GetUserPreferencesPath(vaultDef.Config));
                    break;

                case VaultBackend.Plist_System:
                    value = _plistHelper.Read(keyName, GetSystemPreferencesPath(vaultDef.Config));
                    break;

                case VaultBackend.Keychain:
                    value = _keyringWrapper.GetPassword(
                        vaultDef.Config["Package"],
                        vaultDef.Config["Service"],
                        keyName);
                    break;

                default:
                    throw new VaultNotSupportedException(vault, $"Vault backend {vaultDef.Backend} not supported on macOS.");
            }

            return value;
        }
        catch (Exception ex)
        when (ex is not VaultException)
        {
            throw new VaultException(vault, "Failed to get value from mac vault", ex);
        }
    }

    public void SetValue(VaultId vault, string keyName, string value)
    {
        try
        {
            var vaultDef = _vaultHelper.GetDefinition(vault);

            switch (vaultDef.Backend)
            {
                case VaultBackend.Plist_User:
                    // Each call hands the plist helper a dictionary holding only this one key and
                    // value.
                    _plistHelper.Save(new Dictionary<string, string> { [keyName] = value }, GetUserPreferencesPath(vaultDef.Config));
                    break;

                case VaultBackend.Plist_System:
                    _plistHelper.Save(new Dictionary<string, string> { [keyName] = value }, GetSystemPreferencesPath(vaultDef.Config));
                    break;

                case VaultBackend.Keychain:
                    _keyringWrapper.SetPassword(
                        vaultDef.Config["Package"],
                        vaultDef.Config["Service"],
                        keyName,
                        value);
                    break;

                default:
                    throw new VaultNotSupportedException(vault, $"Vault backend {vaultDef.Backend} not supported on macOS.");
            }
        }
        catch (Exception ex)
        when (ex is not VaultException)
        {
            throw new VaultException(vault, "Failed to set value in mac vault", ex);
        }
    }

    private string GetUserPreferencesPath(Dictionary<string, string> config)
    {
        // Joins the user preferences folder with the configured plist file name. A missing
        // PlistName throws inside the caller's try and is wrapped there.
        return Path.Combine(_pathHelper.GetFolderPath(MacFolder.UserPreferences), config["PlistName"]);
    }

    private string GetSystemPreferencesPath(Dictionary<string, string> config)
    {
        // Same as the user path, but rooted in the system preferences folder.
        return Path.Combine(_pathHelper.GetFolderPath(MacFolder.SystemPreferences), config["PlistName"]);
    }
}
