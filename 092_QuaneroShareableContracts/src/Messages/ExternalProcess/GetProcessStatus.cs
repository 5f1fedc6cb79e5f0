using Quanero.Shareable.Contracts.Enums;

namespace Quanero.Shareable.Contracts.Messages.ExternalProcess
{
    /// <summary>
    /// Request to get the current status of a process
    /// </summary>
    /// <param name="ServiceId">The unique service ID of the process</param>
    public record GetProcessStatus(string ServiceId);

    /// <summary>
    /// Response containing process status information
    /// </summary>
    /// <param name="ServiceId">The service ID</param>
    /// <param name="Status">Current process status</param>
    /// <param name="ProcessId">OS process ID (null if not running)</param>
    /// <param name="RestartCount">Number of times the process has been restarted</param>
    /// <param name="LastStartTime">Time when process was last started</param>
    /// <param name="LastStatusChange">Time when status last changed</param>
    /// <param name="NextRestartIn">Time until next restart attempt (null if not restarting)</param>
    /// <param name="LastError">Error message if process crashed</param>
    public record ProcessStatusInfo(
        string ServiceId,
        ProcessStatus Status,
        int? ProcessId,
        int RestartCount,
        DateTime? LastStartTime,
        DateTime? LastStatusChange,
        TimeSpan? NextRestartIn,
        string? LastError
    );
}
