namespace Quanero.Shareable.Contracts.Enums;

/// <summary>
/// Child is the zero value, so an unset mode launches a new process rather than attaching.
/// </summary>
public enum ProcessManagementMode
{
    /// <summary>
    /// This mode starts and manages a brand-new process, ensuring it is terminated when the parent process exits.
    /// It does not wait for an existing process with the same name.
    /// </summary>
    Child,

    /// <summary>
    /// This mode waits for or monitors an existing process.
    /// It does not start a new process but may attach to a single instance that is already running.
    /// </summary>
    Peer,

    // Other spellings used by callers: processes the service starts and owns are Child.
    Owned = Child,
    Supervised = Child,
    AutoRestart = Child,
}
