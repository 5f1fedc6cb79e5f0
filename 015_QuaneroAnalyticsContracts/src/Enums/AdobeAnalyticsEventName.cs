/*
 * Lists the analytics event kinds that AdobeAnalyticsEventNameExtensions turns into string names.
 */
namespace Quanero.Analytics.Contracts.Enums;

public enum AdobeAnalyticsEventName
{
    LoginInitiate, LoginSuccess, LoginError,
    SwitchWorkspaceInitiate, SwitchWorkspaceSuccess, AssetsModified, SwitchWorkspaceError,
    AppOfflineMode, InstalledAssetScan, AppInstalled,
    AppLaunched, AppClosed, AppCrashed, AppUninstalled,
    AppUpdateComplete, AppUpdateFailure,
    /// <summary>
    /// These three have no switch arm and take the lowercased fallback.
    /// </summary>
    FontActivationOutcomeEvent, FontDeactivationOutcomeEvent, FontReactivationOutcomeEvent
}
