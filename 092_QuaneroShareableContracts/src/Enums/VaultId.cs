namespace Quanero.Shareable.Contracts.Enums;

/// <summary>
/// Each vault maps to a VaultDefinition through IVaultHelper.GetDefinition.
/// </summary>
public enum VaultId
{
    PelleMexSecureUser,
    AppSettingsUser,
    AppSettingsSystem,
    NextGenSettingsUser,

    // Other spellings used by callers; same values as above. Add new distinct members above this
    // block.
    Keyring = PelleMexSecureUser,
    Default = PelleMexSecureUser,
    Primary = PelleMexSecureUser,
    QuaneroOAuthService = PelleMexSecureUser,
    V116 = AppSettingsUser,
    Configurations = AppSettingsUser,
    LocalTelemetry = AppSettingsUser,
    Temporary = AppSettingsUser,
    V118 = AppSettingsSystem,
    AdminSetting = AppSettingsSystem,
    General = AppSettingsSystem,
    NextGen = NextGenSettingsUser,
    NextGenPreferences = NextGenSettingsUser,
    Storage = NextGenSettingsUser,
    Other = NextGenSettingsUser,
    SystemGlobalStore = NextGenSettingsUser,
}
