/*
 * A two-value enum numbered 0 and 1, so FontVault is the default value.
 */
namespace Quanero.Sync.Contracts.Enums
{
    public enum AssetSource
    {
        FontVault = 0,
        Server = 1,
    }
}
