/*
 * Lists six asset actions as three opposing pairs: sync, activate, install.
 */
namespace Quanero.Sharable.Common.DataModal.FontIO
{
    public enum SyncActionName
    {
        Sync,
        UnSync,
        Activate,
        Deactivate,
        Install,
        UnInstall
    }
}
