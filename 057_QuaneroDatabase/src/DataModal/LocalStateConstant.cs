using Quanero.Sharable.Common.Enums.Database;

namespace Quanero.Database.DataModal;

/// <summary>
/// Local asset states, as stored text, grouped by the sync or unsync step they end.
/// </summary>
public static class LocalStateConstant
{
    public static readonly IReadOnlyList<string> SyncErrorStates =
    [
        ASSET_LOCAL_STATE.DOWNLOAD_ERROR.ToString(),
        ASSET_LOCAL_STATE.SIGNED_DOWNLOAD_URL_ERROR.ToString(),
        ASSET_LOCAL_STATE.ACTIVATED_ERROR.ToString(),
        ASSET_LOCAL_STATE.META_DATA_FAILURE.ToString(),
    ];

    public static readonly IReadOnlyList<string> UnsyncErrorStates =
    [
        ASSET_LOCAL_STATE.UNSYNCED_ERROR.ToString(),
    ];

    // The finish lists are read by the remote state that undoes them (StaticHelper's processing
    // filter): an asset synced again is picked when an unsync left it UNSYNCED, an unsynced one
    // when a sync left it ACTIVATED or the user DEACTIVATED.
    public static readonly IReadOnlyList<string> SyncFinishStates =
    [
        ASSET_LOCAL_STATE.UNSYNCED.ToString(),
    ];

    public static readonly IReadOnlyList<string> UnsyncFinishStates =
    [
        ASSET_LOCAL_STATE.ACTIVATED.ToString(),
        ASSET_LOCAL_STATE.DEACTIVATED.ToString(),
    ];
}
