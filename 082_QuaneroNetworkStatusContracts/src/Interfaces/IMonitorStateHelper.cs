using Quanero.NetworkStatus.Contracts.States;

namespace Quanero.NetworkStatus.Contracts.Interfaces;

/// <summary>
/// Helper for managing monitored URL state and scheduling.
/// </summary>
public interface IMonitorStateHelper
{
    /// <summary>
    /// Updates the state of a monitored URL based on the latest check result.
    /// </summary>
    /// <param name="state">The monitored URL state to update.</param>
    /// <param name="reachable">The result of the latest URL check.</param>
    /// <param name="notifyStatus">The action to execute if the status transition is confirmed.</param>
    /// <returns>True if the status was updated to a new confirmed state; otherwise, false.</returns>
    bool UpdateState(MonitorUrlState state, bool reachable, Action<MonitorUrlState> notifyStatus);

    /// <summary>
    /// Schedules the next URL check based on the current state and delay.
    /// </summary>
    /// <param name="state">The monitored URL state.</param>
    /// <param name="checkUrlAction">The action to execute for checking the URL.</param>
    /// <param name="delay">The delay before the next check.</param>
    void ScheduleNext(MonitorUrlState state, Action<MonitorUrlState> checkUrlAction, TimeSpan delay);

    /// <summary>
    /// Cancels any scheduled check for the monitored URL.
    /// </summary>
    /// <param name="state">The monitored URL state.</param>
    void CancelScheduled(MonitorUrlState state);
}
