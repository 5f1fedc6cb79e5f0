namespace Quanero.Database.Contracts.Enums;

public enum FontActivationState
{
    /// <summary>
    /// Activated is 0, so an unassigned state reads as Activated, not Deactivated.
    /// </summary>
    Activated,
    Deactivated,
    ACTIVATED,
    ActivatedForCurrentUser,
    ActivationStarted,
    Active,
    BROKEN,
    DEACTIVATED,
    Deactivating,
    Failed,
    INSTALLED,
    Inactive,
    Installed,
    Locked,
    NotActivated,
    Pending,
    UNINSTALLED,
    Unknown,
    Unlocked,
}
