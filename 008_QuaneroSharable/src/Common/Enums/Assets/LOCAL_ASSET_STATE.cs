/*
 * Two-value state for a local asset; Active is zero and so the default.
 */
namespace Quanero.Sharable.Common.Enums.Assets
{
    public enum LOCAL_ASSET_STATE
    {
        Active,
        Deactive
    }
}
