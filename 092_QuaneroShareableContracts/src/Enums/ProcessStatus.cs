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
    Unmanaged,
    CoolingOff,

    // Other spellings used by callers; same values as above. Add new distinct members above this
    // block.
    Uninitialized = Unknown,
    Exited = Stopped,
    Failed = PermanentlyDown,
    RestartScheduled = WaitingToRestart,
    Untracked = Unmanaged,
}
