/*
 * Holds fixed string names for asset messages, so sending and receiving code can match on
 * identical text.
 */
namespace Quanero.Client.ClientConstant
{
    public static class AssetClientRequestAndResponseMessage
    {
        public const string AssetStateUpdateNotification = "AssetStateUpdate";
        public const string AssetCollectionChangeEvent = "AssetCollectionChangeEvent";
        public const string ResponseAssetList = "ResponseAssetList";
    }   
}
