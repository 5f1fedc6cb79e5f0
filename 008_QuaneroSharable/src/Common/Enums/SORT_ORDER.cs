/*
 * Sort direction with two values; ASCENDING is zero and so the default.
 */
namespace Quanero.Sharable.Common.Enums
{
    public enum SORT_ORDER
    {
        ASCENDING,
        DESCENDING
    }
}
