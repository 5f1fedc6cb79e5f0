namespace Quanero.Sharable.Common.Enums
{
    /// <summary>
    /// Actions a client can request on an asset; retry repeats a failed sync.
    /// </summary>
    public enum CLIENT_ASSET_ACTIONS
    {
        ACTIVATION,
        DEACTIVATION,
        RETRY_SYNC,
        // Other spellings the callers use (062 sync, 001 main controller), same values.
        ACTIVATE = ACTIVATION,
        ACTIVATED = ACTIVATION,
        DEACTIVATE = DEACTIVATION,
        DEACTIVATED = DEACTIVATION,
        RETRY = RETRY_SYNC
    }
}
