/*
 * Converts event kinds to their string names, mostly through an explicit switch of camelCase
 * strings with a lowercasing fallback for kinds without an arm. The event type string is always
 * the same as the name.
 */
using System;

namespace Quanero.Analytics.Contracts.Enums;

public static class AdobeAnalyticsEventNameExtensions
{
    /// <summary>
    /// For example, LoginSuccess gives "loginSuccess" from its arm, FontActivationOutcomeEvent
    /// gives "fontactivationoutcomeevent" from the fallback, and InstalledAssetScan keeps its
    /// capital I.
    /// </summary>
    public static string ToEventName(this AdobeAnalyticsEventName eventName)
    {
        // The discard arm means no value throws; a cast number with no enum member comes back as
        // its digits.
        return eventName switch
        {
            AdobeAnalyticsEventName.LoginInitiate => "loginInitiate",
            AdobeAnalyticsEventName.LoginSuccess => "loginSuccess",
            AdobeAnalyticsEventName.LoginError => "loginError",
            AdobeAnalyticsEventName.SwitchWorkspaceInitiate => "switchWorkspaceInitiate",
            AdobeAnalyticsEventName.SwitchWorkspaceSuccess => "switchWorkspaceSuccess",
            AdobeAnalyticsEventName.AssetsModified => "assetsModified",
            AdobeAnalyticsEventName.SwitchWorkspaceError => "switchWorkspaceError",
            AdobeAnalyticsEventName.AppOfflineMode => "appOfflineMode",
            AdobeAnalyticsEventName.InstalledAssetScan => "InstalledAssetScan",
            AdobeAnalyticsEventName.AppInstalled => "appInstalled",
            AdobeAnalyticsEventName.AppLaunched => "appLaunched",
            AdobeAnalyticsEventName.AppClosed => "appClosed",
            AdobeAnalyticsEventName.AppCrashed => "appCrashed",
            AdobeAnalyticsEventName.AppUninstalled => "appUninstalled",
            AdobeAnalyticsEventName.AppUpdateComplete => "appUpdateComplete",
            AdobeAnalyticsEventName.AppUpdateFailure => "appUpdateFailure",
            // Default: convert enum name to lowercase
            _ => eventName.ToString().ToLowerInvariant()
        };
    }

    /// <summary>
    /// Delegating keeps the type and name strings identical, so changing one mapping changes both.
    /// </summary>
    public static string ToEventType(this AdobeAnalyticsEventName eventName) => eventName.ToEventName();
}
