/*
 * Decides when a workspace switch has finished both font cleanup and font sync, and then sends its
 * font statistics to an analytics actor. A caller creates a poll context when the switch starts,
 * which stamps the UTC start time. It then calls TryPublishSettledSuccessAsync until that returns
 * true. Each call asks the sync manager for cleanup and sync progress and publishes only when both
 * have settled. The helper also maps the auth transition reason of a failed or cancelled switch to
 * a page error.
 */
using Akka.Actor;
using Quanero.AuthManager.Contracts.Models;
using Quanero.AuthManager.Helpers;
using Quanero.Analytics.Contracts.Models;
using Quanero.Database.Contracts.Enums;
using Quanero.Database.Contracts.Models.Unified;
using Quanero.Sync.Contracts.ActorMessages;

namespace Quanero.ConnectService.Helpers;

public static class WorkspaceSwitchAnalyticsPollingHelper
{
    public static WorkspaceSwitchAnalyticsPollContext CreatePollContext(
        LoggedInSession currentUserData,
        LoggedInSession prevUserData)
    {
        // The timestamp taken here is reported later as WorkspaceSwitchInitiatedAt, so the context
        // should be created when the switch begins.
        return new WorkspaceSwitchAnalyticsPollContext(
            currentUserData,
            prevUserData,
            DateTimeOffset.UtcNow);
    }


    public static async Task<bool> TryPublishSettledSuccessAsync(
        IActorRef syncManager,
        IActorRef analyticsActor,
        WorkspaceSwitchAnalyticsPollContext poll)
    {
        // Failures or timeouts from either Ask come out of this method as exceptions rather than
        // as a false result.
        var (cleanup, progress) = await GetProgressAsync(syncManager).ConfigureAwait(false);

        if (!IsSettled(cleanup.Entries, progress.Progress))
        {
            // Returning false publishes nothing, so the caller can simply try again later.
            return false;
        }

        var (cleanedFonts, skippedFonts, cleanFailedFonts) = AggregateCleanupForUsers(cleanup.Entries, poll);
        // Activated is total minus failed, floored at zero. With 10 total and 3 failed it is 7;
        // with 2 total and 5 failed it is 0 rather than -3.
        var activatedFonts = Math.Max(0, progress.Progress.TotalFonts - progress.Progress.FailedFonts);
        // The source organisation comes from the previous session and the target from the current
        // one.
        var sourceOrgGuid = poll.PrevUserData.UserInfo.GlobalCustomerId;
        var targetOrgGuid = poll.CurrentUserData.UserInfo.GlobalCustomerId;

        var stats = new WorkspaceSwitchFontStats
        {
            CleanedFonts = cleanedFonts,
            SkippedFonts = skippedFonts,
            CleanFailedFonts = cleanFailedFonts,
            ActivatedFonts = activatedFonts,
            ActivationFailedFonts = progress.Progress.FailedFonts,
            WorkspaceSwitchInitiatedAt = poll.SwitchInitiatedAt,
            SourceOrgGuid = sourceOrgGuid,
            TargetOrgGuid = targetOrgGuid
        };

        WorkspaceSwitchAnalyticsHelper.FireSuccess(analyticsActor, stats);
        // Nothing records that the event was sent, so calling again after a true result would fire
        // a second success event.
        return true;
    }

    public static PageError CreateSwitchWorkspacePageError(IAuthStateData authStateData)
    {
        // An expired session and a newly selected workspace each get their own code. Any other
        // reason falls through to a generic cancellation whose message includes the reason's name.
        return authStateData.TransitionContext.Reason switch
        {
            Quanero.AuthManager.Contracts.Enums.AuthTransitionReason.AuthenticationExpired =>
                new PageError
                {
                    ErrorCode = "SessionExpired",
                    ErrorMessage = "Workspace switch failed",
                    ErrorType = "WorkspaceSwitchError"
                },
            Quanero.AuthManager.Contracts.Enums.AuthTransitionReason.WorkspaceSelectionChanged =>
                new PageError
                {
                    ErrorCode = "WorkspaceSwitchChanged",
                    ErrorMessage = "User started switch to another workspace without completing the process",
                    ErrorType = "WorkspaceSwitchCancelled"
                },
            _ =>
                new PageError
                {
                    ErrorCode = "WorkspaceSwitchCancelled",
                    ErrorMessage = $"Workspace switch cancelled with reason: {authStateData.TransitionContext.Reason}",
                    ErrorType = "WorkspaceSwitchCancelled"
                }
        };
    }

    private static async Task<(GetAllCleanupProgressResponse Cleanup, GetSyncProgressResponse Progress)> GetProgressAsync(
        IActorRef syncManager)
    {
        // The two Asks run one after the other, so the cleanup and sync snapshots come from
        // slightly different moments.
        var cleanup = await syncManager.Ask<GetAllCleanupProgressResponse>(
            new GetAllCleanupProgress()).ConfigureAwait(false);
        var progress = await syncManager.Ask<GetSyncProgressResponse>(
            new GetSyncProgress()).ConfigureAwait(false);

        return (cleanup, progress);
    }

    private static bool IsSettled(
        IList<FontCleanUpProgress> cleanupEntries,
        SyncProgress syncProgress)
    {
        // Any status other than Completed holds settlement back. An empty entry list counts as no
        // cleanup in progress.
        var hasInProgressCleanup = cleanupEntries.Any(e =>
            e.Status != FontCleanupStatus.Completed);

        // Settlement also needs the sync's remaining font count to be exactly zero.
        return !hasInProgressCleanup && syncProgress.RemainingFonts == 0;
    }

    private static (int CleanedFonts, int SkippedFonts, int CleanFailedFonts) AggregateCleanupForUsers(
        IList<FontCleanUpProgress> entries,
        WorkspaceSwitchAnalyticsPollContext context)
    {
        var cleanedFonts = 0;
        var skippedFonts = 0;
        var cleanFailedFonts = 0;

        var currentUserId = context.CurrentUserData.UserId;

        // Entries for the current user are left out, with the user IDs compared
        // case-insensitively. For example, with the current user "A" at 5 cleaned and user "B" at
        // 3 cleaned, the result is 3 cleaned.
        foreach (var entry in entries.Where(e =>
                     !string.Equals(e.UserId, currentUserId, StringComparison.OrdinalIgnoreCase)))
        {
            cleanedFonts += entry.CleanedFonts;
            skippedFonts += entry.SkippedFonts;
            cleanFailedFonts += entry.FailedFonts;
        }

        return (cleanedFonts, skippedFonts, cleanFailedFonts);
    }
}
