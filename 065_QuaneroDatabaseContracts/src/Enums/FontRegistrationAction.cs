/*
 * Registration actions on a font. Near-duplicate spellings such as Deactivate and DeActivation are
 * distinct values.
 */
namespace Quanero.Database.Contracts.Enums;

public enum FontRegistrationAction
{
    Activate,
    Deactivate,
    Activation,
    DeActivation,
    Deactivation,
    FontActivation,
    Install,
    ResolveTypeConflict,
}
