namespace Quanero.Shareable.Contracts.Enums;

/// <summary>
/// Keychain and Plist members are macOS stores; Credential Manager and Registry members are Windows
/// stores.
/// </summary>
public enum VaultBackend
{
    KeychainDefault,
    PlistUserPreferences,
    PlistSystemPreferences,
    UserCredentialManager,
    RegistryUserPreferences,
    RegistrySystemPreferences,
}
