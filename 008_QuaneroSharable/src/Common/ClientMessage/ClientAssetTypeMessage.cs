/*
 * Holds string constants for asset sync outcomes, mostly as pairs of a short code and a readable
 * message for the same outcome.
 */
namespace Quanero.Sharable.Common.ClientMessage
{
    public static class ClientAssetTypeMessage
    {
        public const string SYNC_ERROR = "SyncError";
        /// <summary>
        /// Readable text paired with SYNC_ERROR; unlike the other pairs, its name does not end in
        /// _MESSAGE.
        /// </summary>
        public const string SYNC_ERROR_API_ERROR = "Sync failed due to api error";
        public const string SYNC_NO_DATA_PRESENT = "SyncNoDataPresent";
        public const string SYNC_NO_DATA_PRESENT_MESSAGE = "No data present for sync";
        public const string SYNC_PARTIAL_OR_COMPLETE_DATA_FAILED = "SyncPartialOrCompleteDataFailed";
        public const string SYNC_PARTIAL_OR_COMPLETE_DATA_FAILED_MESSAGE = "partial or complete data sync failed due to some error please resync data again";
    }
}
