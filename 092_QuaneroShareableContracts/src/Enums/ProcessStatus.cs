namespace Quanero.Shareable.Contracts.Enums;

/// <summary>
/// Unknown is the zero value; add new members at the end to keep existing numbers.
/// </summary>
public enum ProcessStatus
{
    Unknown,
    Stopped,
    Starting,
    Running,
    Healthy,
    Crashed,
    StartFailed,
    WaitingToRestart,
    PermanentlyDown,
    Stopping,
    Unmanaged
}
