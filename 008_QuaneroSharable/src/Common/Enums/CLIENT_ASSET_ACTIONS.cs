namespace Quanero.Sharable.Common.Enums
{
    /// <summary>
    /// Actions a client can request on an asset; retry repeats a failed sync.
    /// </summary>
    public enum CLIENT_ASSET_ACTIONS
    {
        ACTIVATION,
        DEACTIVATION,
        RETRY_SYNC
    }
}
