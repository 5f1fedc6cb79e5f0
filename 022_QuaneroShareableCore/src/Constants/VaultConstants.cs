/*
 * Constant configuration key names; consts are copied into calling assemblies, so changes need
 * callers rebuilt.
 */
namespace Quanero.Shareable.Core.Constants;

public static class VaultConstants
{
    public const string PlistConfigKeyName = "PlistName";
    public const string RegistryConfigKeyName = "RegistryKeyName";
    public const string PackageConfigKeyName = "Package";
    public const string ServiceConfigKeyName = "Service";
}
