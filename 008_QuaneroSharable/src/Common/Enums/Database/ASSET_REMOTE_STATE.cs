/*
 * Lists an asset's remote states; SYNCED and SYNC are distinct values.
 */
namespace Quanero.Sharable.Common.Enums.Database
{
    public enum ASSET_REMOTE_STATE
    {
        SYNCED,
        UNSYNCED,
        UNKNOWN,
        AVAILABLE,
        SYNC
    }
}
