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
}
