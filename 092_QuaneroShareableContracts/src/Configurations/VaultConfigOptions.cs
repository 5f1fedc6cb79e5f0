/*
 * Settable names for locating stored vault settings: keyring package and service, plist file and
 * registry key, each with a default.
 */
namespace Quanero.Shareable.Contracts.Configurations;

public class VaultConfigOptions
{
    public string KeyringPackageName { get; set; } = "com.vallania";

    public string KeyringServiceName { get; set; } = "connect";

    public string PlistName { get; set; } = "com.vallania.connectplus.plist";

    public string RegistryKeyName { get; set; } = "Vallania Connect Plus";

    /// <summary>
    /// Defaults equal PlistName and RegistryKeyName, so both pairs name the same entries unless
    /// configured apart.
    /// </summary>
    public string NextGenPlistName { get; set; } = "com.vallania.connectplus.plist";

    public string NextGenRegistryKeyName { get; set; } = "Vallania Connect Plus";
}
