/*
 * Lists the states an asset takes on this machine, such as metadata and download URL fetching,
 * downloading, activation, deactivation and sync, each with failure forms.
 */
namespace Quanero.Sharable.Common.Enums.Database
{
    public enum ASSET_LOCAL_STATE
    {
        PROCESSING,
        DOWNLOADING,
        DOWNLOADED,
        DOWNLOAD_ERROR,
        SIGNED_DOWNLOAD_URL_FETCHING,
        SIGNED_DOWNLOAD_URL_ERROR,
        ACTIVATING,
        ACTIVATED,
        ACTIVATED_ERROR,
        DEACTIVATING,
        DEACTIVATED,
        SYNCING,
        UNSYNCING,
        UNSYNCED,
        UNSYNCED_ERROR,
        META_DATA_FETCHING,
        META_DATA_FAILURE,
        /// <summary>
        /// Later members restate earlier steps under other spellings, such as ACTIVATION_FAILED
        /// beside ACTIVATED_ERROR; each is a separate value, and inserting a member shifts every
        /// later ordinal.
        /// </summary>
        ACTIVATION_FAILED,
        DOWNLOADED_FROM_SERVER,
        DOWNLOADING_FAILED,
        DOWNLOADING_FROM_SERVER,
        FETCHING_DOWNLOADURL_FAILED,
        FETCHING_DOWNLOADURL_FROM_SERVER,
        FETCHING_METADATA_FROM_SERVER,
        FONTIO_ACTIVATION_FAILED,
        FONTIO_DEACTIVATION_FAILED,
        FONTIO_UNINSTALLED,
        METADATA_FETCH_FAILED,
        SYNCED,
        UNSYNC_FAILED,
        BadAsset
    }
}
