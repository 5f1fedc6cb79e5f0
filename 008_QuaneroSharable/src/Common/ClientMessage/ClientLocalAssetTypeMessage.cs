/*
 * Holds the single error code string for a failed local asset listing.
 */
namespace Quanero.Sharable.Common.ClientMessage
{
    public static class ClientLocalAssetTypeMessage
    {
        public const string LOCAL_ASSET_LIST_ERROR = "LocalAssetListError";
    }
}
