using Quanero.Shareable.Core.Extensions;
using Serilog;

namespace Quanero.Shareable.Wrappers;

/// <summary>
/// Both flush variants return false and log a warning when the flush outlasts the timeout. The
/// timing itself is handled by TaskTimeoutExtensions.
/// </summary>
public static class LogExtensions
{
    // Also callable as Log.CloseAndFlushWithTimeout(...) and Log.CloseAndFlushWithTimeoutAsync(...).
    extension(Log)
    {
    /// <summary>
    /// Finalizes logging, flushing all buffered log events and closing sinks.
    /// </summary>
    /// <param name="timeout">Maximum time to wait for the flush to complete</param>
    /// <returns>True if flush completed within timeout, false otherwise.</returns>
    public static bool CloseAndFlushWithTimeout(TimeSpan timeout) =>
        HandleFlushCompletionResult(TaskTimeoutExtensions.RunWithTimeout(Log.CloseAndFlush, timeout));

    /// <summary>
    /// Asynchronously finalizes logging, flushing all buffered log events and closing sinks.
    /// </summary>
    /// <param name="timeout">Maximum time to wait for the flush to complete</param>
    /// <returns>True if flush completed within timeout, false otherwise.</returns>
    public static async Task<bool> CloseAndFlushWithTimeoutAsync(TimeSpan timeout) =>
        HandleFlushCompletionResult(
            await TaskTimeoutExtensions.RunWithTimeoutAsync(() => Log.CloseAndFlushAsync().AsTask(), timeout));

    }

    /// <summary>
    /// The result is passed through unchanged after the optional warning.
    /// </summary>
    private static bool HandleFlushCompletionResult(bool flushCompleted)
    {
        if (!flushCompleted)
        {
            Log.Warning("Failed to flush logs in the given timeout");
        }

        return flushCompleted;
    }
}
