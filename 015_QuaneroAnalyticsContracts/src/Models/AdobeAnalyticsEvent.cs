/*
 * Extends AnalyticsEvent with a required event name and a set of optional, nullable detail
 * sections, so a caller fills only the sections that event needs. The event type string is derived
 * from the name rather than stored.
 */
using System.Collections.Generic;
using Quanero.Analytics.Contracts.Enums;

namespace Quanero.Analytics.Contracts.Models;

public sealed record AdobeAnalyticsEvent : AnalyticsEvent
{
    public required AdobeAnalyticsEventName EventNameEnum { get; init; }

    /// <summary>
    /// Computed on every read from EventNameEnum, so it cannot drift from the name, and a `with`
    /// copy that changes the name changes this too.
    /// </summary>
    public string EventType => EventNameEnum.ToEventType();

    public ApiDetails? ApiDetails { get; init; }

    public PageError? PageError { get; init; }

    /// <summary>
    /// FontList and FontDetails are separate lists of different element types; either may be null.
    /// </summary>
    public List<FontInfo>? FontList { get; init; }

    public AssetManagedDetails? AssetManagedDetails { get; init; }

    public List<ManagedFontInfo>? FontDetails { get; init; }

    public WorkspaceSwitchAnalytics? WorkspaceSwitch { get; init; }

    public OfflineModeDetails? OfflineMode { get; init; }

    public AppUpdateCompleteDetails? AppUpdateComplete { get; init; }

    public AppUpdateFailureDetails? AppUpdateFailure { get; init; }

    public AppInstallDetails? AppInstall { get; init; }

    public AppStartedDetails? AppStarted { get; init; }

    public AppCloseDetails? AppClose { get; init; }

    public AppCrashDetails? AppCrash { get; init; }

    public AppUninstallDetails? AppUninstall { get; init; }

    public AnalyticsPageInfo? PageInfo { get; init; }
}
