/*
 * Asset fields that a sort option may name.
 */
namespace Quanero.Database.Enums
{
    public enum ASSET_SORT_FIELDS
    {
        LOCAL_MODIFIED_AT,
        SERVER_MODIFIED_AT,
        FONT_ID,
        CURSOR
    }
}
