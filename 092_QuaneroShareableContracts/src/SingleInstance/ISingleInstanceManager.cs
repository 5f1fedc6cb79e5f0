using System;

namespace Quanero.Shareable.Contracts.SingleInstance;

/// <summary>
/// Prevents multiple instances from running simultaneously using OS-level
/// exclusive file locking or named mutex.
/// The lock is acquired once and held until the process exits (or Dispose/Release).
/// </summary>
public interface ISingleInstanceManager : IDisposable
{
    /// <summary>
    /// Checks if another instance is already running without acquiring the lock.
    /// </summary>
    SingleInstanceResult Check(SingleInstanceOptions options);

    /// <summary>
    /// Acquires the exclusive lock for the current process.
    /// The lock stays held until the process exits or Release/Dispose is called.
    /// </summary>
    SingleInstanceResult Acquire(SingleInstanceOptions options);

    /// <summary>
    /// Releases the lock if held. Safe to call if not held.
    /// </summary>
    void Release();

    /// <summary>
    /// Whether this process currently holds the lock.
    /// </summary>
    bool IsLockHeld { get; }
}
