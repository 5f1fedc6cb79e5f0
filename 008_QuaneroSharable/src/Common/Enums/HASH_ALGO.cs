/*
 * Lists hash algorithms; MD5 is the only member and so the default.
 */
namespace Quanero.Sharable.Common.Enums
{
    public enum HASH_ALGO
    {
        MD5
    }
}
