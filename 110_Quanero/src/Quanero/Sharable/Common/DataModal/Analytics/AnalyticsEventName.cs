/*
 * Enumerates the analytics event names that the Adobe helper's lookups take; values follow
 * declaration order, so appending new names keeps the existing numbers stable.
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
        // Events of the older sync chain (062).
        Sync,
        SYNC_SERVICE,
        FontConflictResolution,
        EventualConsistencyCheckStart
    }
}
