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

    // Other spellings used by the vault definitions and vault implementations; same values as
    // above. Add new distinct members above this block.
    Keychain = KeychainDefault,
    Keyring = KeychainDefault,
    Plist = PlistUserPreferences,
    Plist_User = PlistUserPreferences,
    PlistToken = PlistSystemPreferences,
    Plist_System = PlistSystemPreferences,
    CredentialManager = UserCredentialManager,
    SecretService = UserCredentialManager,
    Registry = RegistryUserPreferences,
    WinRegistryUser = RegistryUserPreferences,
    Token = RegistrySystemPreferences,
    WinRegistryMachine = RegistrySystemPreferences,
}
