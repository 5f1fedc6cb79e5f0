namespace Quanero.Shareable.Contracts.SingleInstance;

/// <summary>
/// Controls which underlying enforcement mechanism is used.
/// </summary>
public enum SingleInstanceStrategy
{
    /// <summary>
    /// File-lock based enforcement using open file exclusivity + watchdog. (Recommended)
    /// </summary>
    File,

    /// <summary>
    /// Named mutex-based enforcement. Directly enforces single-instance without relying on file locks.
    /// Requires the calling process to own the mutex to keep it alive.
    /// </summary>
    Mutex
}
