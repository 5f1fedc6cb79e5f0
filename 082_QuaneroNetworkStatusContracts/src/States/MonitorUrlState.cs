using Quanero.NetworkStatus.Contracts.Enums;

namespace Quanero.NetworkStatus.Contracts.States;
/// <summary>
/// Represents the state of a monitored URL, including its configuration, status, and timer information.
/// </summary>
public class MonitorUrlState
{
    /// <summary>
    /// Guarded by LockObject and replaced only through SetTimer and ClearTimer.
    /// </summary>
    private Timer? _timer;

    /// <summary>
    /// Gets an object used by the owner to synchronize access and guard state transitions and timer updates.
    /// </summary>
    public object LockObject { get; } = new();

    /// <summary>
    /// Gets the URL being monitored.
    /// </summary>
    public required string Url { get; init; }

    /// <summary>
    /// Gets the HTTP method to use when checking the URL.
    /// </summary>
    public required HttpMethod Method { get; init; }

    /// <summary>
    /// Gets the provider for request headers to include when checking the URL, which is invoked only before an HTTP send operation to generate the headers, allowing for dynamic headers based on the current state or other factors. If null, no additional headers are added.
    /// </summary>
    public Func<IReadOnlyDictionary<string, string>>? RequestHeadersProvider { get; init; }

    /// <summary>
    /// Gets or sets the number of consecutive successful checks.
    /// </summary>
    public int ConsecutiveSuccessCount { get; set; }

    /// <summary>
    /// Gets or sets the number of consecutive failed checks (network unavailable).
    /// </summary>
    public int ConsecutiveFailureCount { get; set; }

    /// <summary>
    /// Gets or sets the current network availability status.
    /// </summary>
    public NetworkAvailabilityStatus Status { get; set; } = NetworkAvailabilityStatus.Unknown;

    /// <summary>
    /// Sets the timer for the monitored URL. Disposes any existing timer before setting the new one.
    /// </summary>
    /// <param name="timer">The new timer to set for the monitored URL.</param>
    public void SetTimer(Timer timer)
    {
        // The lock is reentrant, so an owner already holding LockObject during a state transition
        // can call this without deadlocking.
        lock (LockObject)
        {
            // The old timer is disposed before the new one is stored, so a replaced timer does not
            // keep firing alongside it.
            ClearTimerCore();
            _timer = timer;
        }
    }

    /// <summary>
    /// Clears the timer for the monitored URL and disposes it.
    /// </summary>
    public void ClearTimer()
    {
        lock (LockObject)
        {
            ClearTimerCore();
        }
    }

    /// <summary>
    /// Gets information about the current timer for the monitored URL.
    /// </summary>
    /// <param name="timer">The current timer for the monitored URL, or null if no timer is set.</param>
    public void GetTimerInfo(out Timer? timer)
    {
        lock (LockObject)
        {
            // A later SetTimer or ClearTimer may dispose the returned instance.
            timer = _timer;
        }
    }

    /// <summary>
    /// Callers must hold LockObject; this method does not lock.
    /// </summary>
    private void ClearTimerCore()
    {
        _timer?.Dispose();
        // Nulling makes repeated clears no-ops.
        _timer = null;
    }
}
