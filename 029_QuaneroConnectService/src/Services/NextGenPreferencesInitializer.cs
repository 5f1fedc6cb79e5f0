/*
 * EnsureDefaults fills each missing NextGen preference in the vault with its default and leaves
 * existing values untouched. It then reads fontDeactivation back and turns it into two
 * PluginManagement runtime settings, followed by a configuration reload. Any exception is logged
 * and swallowed, so a failure partway through can leave some defaults written and the runtime
 * configuration unchanged.
 */
using Microsoft.Extensions.Logging;
using Quanero.Configuration.Contracts;
using Quanero.Shareable.Contracts.Enums;
using Quanero.Shareable.Contracts.Interfaces;

namespace Quanero.ConnectService.Services;

/// <summary>
///     Writes well-known NextGen preference defaults (iWorkPluginInstalled_*, autoShowPluginPanel)
///     into KeyValueVault when they are missing.
///     Also applies PluginManagement deactivation settings to the runtime configuration,
///     derived from the vault's fontDeactivation preference.
/// </summary>
public class NextGenPreferencesInitializer
{
    private IKeyValueVault _keyValueVault;
    private IRuntimeConfiguration _runtimeConfiguration;
    private ILogger<NextGenPreferencesInitializer> _logger;

    private const string FontDeactivationKey = "fontDeactivation";
    private const string FontDeactivationDefault = "DOC";

    /// <summary>
    /// The fontDeactivation default is the same constant that ApplyPluginManagementConfig compares
    /// against, so a freshly written default turns document-close deactivation on.
    /// </summary>
    private static readonly Dictionary<string, string> _defaults = new()
    {
        [FontDeactivationKey] = FontDeactivationDefault,
        // Written as false so iWorkPluginInstalled_* always has a definitive value in the vault.
        ["iWorkPluginInstalled_pages"] = "false",
        ["iWorkPluginInstalled_numbers"] = "false",
        ["iWorkPluginInstalled_keynote"] = "false",
        ["autoShowPluginPanel"] = "true",
    };

    public NextGenPreferencesInitializer(IKeyValueVault keyValueVault, IRuntimeConfiguration runtimeConfiguration,
        ILogger<NextGenPreferencesInitializer> logger)
    {
        _keyValueVault = keyValueVault;
        _runtimeConfiguration = runtimeConfiguration;
        _logger = logger;
    }

    public void EnsureDefaults()
    {
        try
        {
            foreach (var (key, defaultValue) in _defaults)
            {
                var current = _keyValueVault.GetValue(VaultId.NextGenPreferences, key);
                // Only a null result counts as missing; any stored value is kept as it is.
                if (current == null)
                {
                    _keyValueVault.SetValue(VaultId.NextGenPreferences, key, defaultValue);
                    _logger.LogInformation("Created NextGen preference default {Key}={Value}", key, defaultValue);
                }
                else
                {
                    _logger.LogDebug("NextGen preference already initialised ({Key}={Value})", key, current);
                }
            }

            // Bridge the vault's fontDeactivation preference into the runtime configuration.
            var fontDeactivation = _keyValueVault.GetValue(VaultId.NextGenPreferences, FontDeactivationKey)
                                   ?? FontDeactivationDefault;
            // The value is read again after the defaults loop, so it is normally either the stored
            // value or the one just written; the fallback only applies if the vault still returns
            // null.
            ApplyPluginManagementConfig(fontDeactivation);
        }
        catch (Exception ex)
        {
            // The error is swallowed here, so the caller gets no sign that defaults or plugin
            // settings were not applied.
            _logger.LogError(ex, "Failed to initialise NextGen preferences");
        }
    }

    private void ApplyPluginManagementConfig(string fontDeactivation)
    {
        // Only the default string, in any letter case, enables this setting. For example, "doc"
        // gives true, and any other value gives false.
        var deactivateOnDocumentClose = string.Equals(fontDeactivation, FontDeactivationDefault, StringComparison.OrdinalIgnoreCase);

        // Deactivation on app close is always set to True, whatever the vault preference holds.
        _runtimeConfiguration.SetConfig("PluginManagement:DeactivateOnAppClose", "True");
        // bool.ToString yields "True" or "False", matching the casing of the literal above.
        _runtimeConfiguration.SetConfig("PluginManagement:DeactivateOnDocumentClose", deactivateOnDocumentClose.ToString());
        // The reload comes after both values are set, so both changes are applied together.
        _runtimeConfiguration.ReloadConfig();

        _logger.LogInformation(
            "Applied PluginManagement config from vault: DeactivateOnAppClose=true, DeactivateOnDocumentClose={DeactivateOnDocumentClose}",
            deactivateOnDocumentClose);
    }
}
