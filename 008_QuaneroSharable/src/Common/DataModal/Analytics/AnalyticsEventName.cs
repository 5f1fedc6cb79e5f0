/*
 * Lists the analytics events for font processing, sync, uninstall and installation.
 */
namespace Quanero.Sharable.Common.DataModal.Analytics
{
    public enum AnalyticsEventName
    {
        ProcessFontStart,
        ProcessFontFinish,
        SyncStatus,
        UninstallObleZo,
        InstallationStatus,
    }
}
