/*
 * States of a font activation. INSTALLED and Installed differ only in case, yet they are distinct
 * values.
 */
namespace Quanero.Database.Contracts.Enums;

public enum FontActivationState
{
    Activated,
    Deactivated,
    ActivatedForCurrentUser,
    ActivationStarted,
    BROKEN,
    Deactivating,
    Failed,
    INSTALLED,
    Installed,
    Locked,
    NotActivated,
    Pending,
    UNINSTALLED,
    Unknown,
    Unlocked,
}
