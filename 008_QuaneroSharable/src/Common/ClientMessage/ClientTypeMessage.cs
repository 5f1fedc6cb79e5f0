/*
 * Holds the type strings for response messages about asset sync, local asset listing, machine id,
 * network status and asset state.
 */
namespace Quanero.Sharable.Common.ClientMessage
{
    public static class ClientTypeMessage
    {
        /// <summary>
        /// Sync responses come as START and FINISH pairs, one pair for remote assets and one for
        /// local assets; each value is the constant name in PascalCase.
        /// </summary>
        public const string RESPONSE_ASSET_SYNC_FINISH = "ResponseAssetSyncFinish";
        public const string RESPONSE_ASSET_SYNC_START = "ResponseAssetSyncStart";
        public const string RESPONSE_LOCAL_ASSET_SYNC_START = "ResponseLocalAssetSyncStart";
        public const string RESPONSE_LOCAL_ASSET_SYNC_FINISH = "ResponseLocalAssetSyncFinish";
        public const string RESPONSE_LOCAL_ASSET_LIST = "ResponseLocalAssetList";
        public const string RESPONSE_MACHINE_ID = "ResponseMachineId";
        public const string RESPONSE_NETWORK_STATUS = "ResponseNetworkStatus";
        public const string RESPONSE_ASSETS_STATE = "ResponseAssetsState";
    }
}
