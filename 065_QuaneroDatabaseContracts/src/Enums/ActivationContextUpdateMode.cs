/*
 * Names the ways an activation context update can be applied.
 */
namespace Quanero.Database.Contracts.Enums;

public enum ActivationContextUpdateMode
{
    Replace,
    Merge,
    Preserve,
    Clear,
    Ensure,
    ReplaceCurrent,
    UpdateInPlace,
}
