namespace Quanero.connectMonitor.Configuration.Options;

public class TaskSchedulerConfigOptions
{
    /// <summary>
    ///     A unique identifier for the Task Scheduler task, used to distinguish it from other scheduled tasks on the system.
    /// </summary>
    public string TaskName { get; set; } = "MTConnectMonitorStartup";

    /// <summary>
    /// Defaults to true when the TaskScheduler section omits it.
    /// </summary>
    public bool Enabled { get; set; } = true;
}
