/*
 * Builds the three workspace-switch analytics events (initiate, success and error) and sends each
 * one as a TrackEventMessage to the analytics actor given by the caller. Every send is a one-way
 * Tell, so no method waits for or checks a reply. Success and error report how long the switch
 * took, measured from the start time the caller supplies.
 */
using Akka.Actor;
using Quanero.Analytics.Contracts.ActorMessages;
using Quanero.Analytics.Contracts.Enums;
using Quanero.Analytics.Contracts.Models;

namespace Quanero.AuthManager.Helpers;

public static class WorkspaceSwitchAnalyticsHelper
{
    public static void FireInitiate(
        IActorRef analyticsActor,
        string sourceOrgGuid,
        string targetOrgGuid)
    {
        analyticsActor.Tell(
            new TrackEventMessage(
                new AdobeAnalyticsEvent
                {
                    EventName = AdobeAnalyticsEventName.SwitchWorkspaceInitiate.ToEventName(),
                    EventNameEnum = AdobeAnalyticsEventName.SwitchWorkspaceInitiate,
                    WorkspaceSwitch = new WorkspaceSwitchAnalytics
                    {
                        SourceOrg = sourceOrgGuid,
                        TargetOrg = targetOrgGuid,
                    },
                }));
    }

    public static void FireSuccess(
        IActorRef analyticsActor,
        WorkspaceSwitchFontStats fontStats)
    {
        // The success payload copies the font counts and both organization ids from the stats, and
        // adds the elapsed seconds measured from the stats' start time.
        var workspaceSwitch = new WorkspaceSwitchAnalytics
        {
            CleanedFonts = fontStats.CleanedFonts,
            SkippedFonts = fontStats.SkippedFonts,
            CleanFailedFonts = fontStats.CleanFailedFonts,
            ActivatedFonts = fontStats.ActivatedFonts,
            ActivationFailedFonts = fontStats.ActivationFailedFonts,
            TimeElapsed = ComputeTimeElapsedSeconds(fontStats.WorkspaceSwitchInitiatedAt),
            SourceOrg = fontStats.SourceOrgGuid,
            TargetOrg = fontStats.TargetOrgGuid,
        };

        analyticsActor.Tell(
            new TrackEventMessage(
                new AdobeAnalyticsEvent
                {
                    EventName = AdobeAnalyticsEventName.SwitchWorkspaceSuccess.ToEventName(),
                    EventNameEnum = AdobeAnalyticsEventName.SwitchWorkspaceSuccess,
                    WorkspaceSwitch = workspaceSwitch,
                }));
    }

    public static void FireError(
        IActorRef analyticsActor,
        PageError pageError,
        DateTimeOffset workspaceSwitchInitiatedAt)
    {
        analyticsActor.Tell(
            new TrackEventMessage(
                new AdobeAnalyticsEvent
                {
                    EventName = AdobeAnalyticsEventName.SwitchWorkspaceError.ToEventName(),
                    EventNameEnum = AdobeAnalyticsEventName.SwitchWorkspaceError,
                    PageError = pageError,
                    WorkspaceSwitch = new WorkspaceSwitchAnalytics
                    {
                        TimeElapsed = ComputeTimeElapsedSeconds(workspaceSwitchInitiatedAt),
                    },
                }));
    }

    private static long ComputeTimeElapsedSeconds(DateTimeOffset startTime)
    {
        var elapsedSeconds = (DateTimeOffset.UtcNow - startTime).TotalSeconds;
        // The result is rounded to the nearest second with .NET's default to-even rule, so 2.5 s
        // becomes 2 and 3.5 s becomes 4. A start time up to half a second in the future rounds to
        // 0, and any later start time gives a negative number that Max clamps to 0.
        return Math.Max(0L, (long)Math.Round(elapsedSeconds));
    }
}
