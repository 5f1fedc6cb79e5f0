using Microsoft.Extensions.Options;
using Quanero.NetworkStatus.Contracts.Configurations;
using Quanero.NetworkStatus.Contracts.Enums;
using Quanero.NetworkStatus.Contracts.Interfaces;
using Quanero.NetworkStatus.Contracts.States;

namespace Quanero.NetworkStatus.Core.Helper
{
    /// <summary>
    /// Provides helper methods for managing URL reachability state tracking and scheduling.
    /// </summary>
    public class MonitorStateHelper : IMonitorStateHelper
    {
        /// <summary>
        /// Gets the network status monitoring configuration settings.
        /// </summary>
        private readonly NetworkStatusConfigurations _config;

        /// <summary>
        /// Initializes a new instance of the <see cref="MonitorStateHelper"/> class.
        /// </summary>
        /// <param name="config">The network status monitoring configuration settings containing thresholds and other parameters.</param>
        public MonitorStateHelper(IOptions<NetworkStatusConfigurations> config)
        {
            // IOptions<T>.Value is read once, so configuration changes after construction are not
            // seen.
            _config = config.Value;
        }

        /// <summary>
        /// Updates the status state of a monitored URL based on the reachability check result and applies confirmation thresholds.
        /// </summary>
        /// <param name="state">The current monitor state of the URL being updated, containing consecutive success and failure counters.</param>
        /// <param name="reachable">Indicates whether the last reachability check for the URL was successful.</param>
        /// <param name="notifyStatus">A callback action that will be invoked when the URL crosses the up or down confirmation threshold and its status is confirmed.</param>
        /// <returns>True if the URL is in transition (attempting status confirmation with counters below threshold); false if stable in the up or down state.</returns>
        public bool UpdateState(MonitorUrlState state, bool reachable, Action<MonitorUrlState> notifyStatus)
        {
            // If the observed reachability already matches the last confirmed state,
            // keep the URL stable and do not advance either confirmation counter.
            if ((reachable && state.Status == NetworkAvailabilityStatus.Up) ||
                (!reachable && state.Status == NetworkAvailabilityStatus.Down))
            {
                return false;
            }

            // Only contradictory observations advance the opposite state toward confirmation.
            state.ConsecutiveSuccessCount = reachable ? state.ConsecutiveSuccessCount + 1 : 0;
            state.ConsecutiveFailureCount = reachable ? 0 : state.ConsecutiveFailureCount + 1;

            // Check if thresholds have been crossed and promote status.
            if (state.ConsecutiveFailureCount >= _config.DownConfirmCount ||
                state.ConsecutiveSuccessCount >= _config.UpConfirmCount)
            {
                // Only the counter for this result can be non-zero here, so the new status follows
                // reachable. Example: with DownConfirmCount 3, the third counted failure on an Up
                // URL sets Down, notifies and returns false. A threshold of 1 confirms on the
                // first contradicting result of that kind, and zero or less on either side
                // confirms every contradicting result.
                NetworkAvailabilityStatus newStatus = reachable ? NetworkAvailabilityStatus.Up : NetworkAvailabilityStatus.Down;
                // Status and counters are set before the callback so that subscribers see the
                // confirmed state.
                SetStatus(state, newStatus);
                // This runs synchronously on the caller's thread, inside the state lock that
                // ProcessQueueAsync holds.
                notifyStatus(state);
                // URL has confirmed a new stable state.
                return false;
            }

            // No status change yet; URL is still in transition attempting confirmation
            return true;
        }

        /// <summary>
        /// Schedules the next reachability check for a monitored URL after a specified delay period.
        /// </summary>
        /// <param name="state">The URL state object that will receive the scheduled check request.</param>
        /// <param name="checkUrlAction">The action to invoke when the delay expires and the next check should be performed.</param>
        /// <param name="delay">The time span to wait before triggering the next check.</param>
        /// <remarks>
        /// This method captures the <see cref="Timer"/> reference in a local variable and passes it
        /// via closure to the timer callback. This allows the callback to compare the currently active timer
        /// against the captured one. If they differ no action is taken. This prevents stale timers (old ScheduleNext calls)
        /// from executing checks or overwriting newly updated state after <paramref name="state"/> gets fields updated
        /// with the new <see cref="Timer"/>, ensuring only the latest timer fires its corresponding check.
        /// </remarks>
        public void ScheduleNext(MonitorUrlState state, Action<MonitorUrlState> checkUrlAction, TimeSpan delay)
        {
            // Use a closure to capture the timer instance
            Timer? timer = null;
            // This is a one-shot timer, because an InfiniteTimeSpan period disables repeats. The
            // lambda reads the timer variable when it fires, not when it is created.
            // It is created stopped and only started once it has been recorded as the active timer.
            timer = new Timer(_ => InvokeTimerCallbackIfCurrent(state, timer, checkUrlAction), null, Timeout.InfiniteTimeSpan, Timeout.InfiniteTimeSpan);
            lock (state.LockObject)
            {
                // Recording the timer under the lock makes it the one InvokeTimerCallbackIfCurrent
                // compares against. A callback from any earlier timer then returns without acting.
                state.SetTimer(timer);
                timer.Change(delay, Timeout.InfiniteTimeSpan);
            }
        }

        /// <summary>
        /// Cancels any scheduled timers and clears the current timer.
        /// </summary>
        /// <param name="state">The URL state object whose scheduled timer should be cancelled.</param>
        public void CancelScheduled(MonitorUrlState state)
        {
            lock (state.LockObject)
            {
                // This takes the same lock as the callback, so a cancelled timer's callback that
                // is waiting on the lock sees the change and returns.
                state.ClearTimer();
            }
        }

        /// <summary>
        /// Invokes a timer callback only when the captured timer is still the currently active timer.
        /// </summary>
        /// <param name="state">The URL state containing the active timer reference.</param>
        /// <param name="timer">The timer instance captured by the timer callback closure.</param>
        /// <param name="checkUrlAction">The action to invoke for the next check when the timer is still current.</param>
        private static void InvokeTimerCallbackIfCurrent(MonitorUrlState state, Timer? timer, Action<MonitorUrlState> checkUrlAction)
        {
            // Take state lock before touching the active timer so callback cancellations and replacements cannot interleave mid-check.
            lock (state.LockObject)
            {
                // A stale callback may fire after CancelScheduled or ScheduleNext replaced the active timer. Ignore it in that case.
                state.GetTimerInfo(out Timer? activeTimer);
                // Identity, not equality, decides whether this callback still belongs to the
                // active timer.
                if (!ReferenceEquals(activeTimer, timer))
                {
                    return;
                }

                // This runs while the lock is held. The shown caller passes Enqueue, which only
                // writes to a channel, so the lock is held only briefly.
                checkUrlAction(state);
            }
        }

        /// <summary>
        /// Updates the status state of a URL to a new status and resets all consecutive counters.
        /// </summary>
        /// <param name="state">The URL state object that will be updated with the new status.</param>
        /// <param name="newStatus">The new URL status to set (Up or Down).</param>
        /// <remarks>
        /// This method applies when a confirmation threshold has been crossed through consecutive
        /// contradictory results, either from an unconfirmed state or as a status change (from Down to Up or Up to Down).
        /// The status is set and consecutive counters are reset to zero,
        /// allowing the next check flow to determine whether further progress is needed or if the state is stable.
        /// </remarks>
        private static void SetStatus(MonitorUrlState state, NetworkAvailabilityStatus newStatus)
        {
            // The counters restart from zero so that the next change needs a full new count
            // against the new status.
            state.Status = newStatus;
            state.ConsecutiveSuccessCount = 0;
            state.ConsecutiveFailureCount = 0;
        }
    }
}
