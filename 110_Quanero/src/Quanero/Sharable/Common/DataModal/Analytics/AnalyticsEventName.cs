namespace Quanero.Sharable.Common.DataModal.Analytics
{
    /// <summary>
    /// Event names that analytics helpers map to event types and counters.
    /// </summary>
    public enum AnalyticsEventName
    {
        ProcessFontStart,
        ProcessFontFinish,
        SyncStatus,
        UninstallObleZo,
        InstallationStatus
    }
}
