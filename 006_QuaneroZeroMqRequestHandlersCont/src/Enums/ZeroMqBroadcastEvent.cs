/*
 * Declares the event names broadcast over ZeroMq. Values count up from AuthStateChanged = 0 to
 * BackgroundServiceStateChanged = 12, and the last three members are aliases that reuse existing
 * values instead of adding new ones.
 */
namespace Quanero.ZeroMqRequestHandlers.Contracts.Enums
{
    public enum ZeroMqBroadcastEvent
    {
        AuthStateChanged,
        AccessTokenRefreshed,
        UserInfoUpdated,
        CleanupProgressChanged,
        SyncProgressChanged,
        OfflineStateChanged,
        FontStateChanged,
        LocalFontsScanStatusChanged,
        CreativeAppStateChanged,
        FontPerformanceBudgetChanged,
        ActiveConflictsChanged,
        ConflictResolutionAttemptChanged,
        BackgroundServiceStateChanged,

        // Names the handlers use for the same broadcasts (same values, same wire names).
        UserInfoChanged = UserInfoUpdated,
        CleanupProgressChangedBroadcastEvent = CleanupProgressChanged,
        SyncProgressChangedBroadcastEvent = SyncProgressChanged
    }
}
