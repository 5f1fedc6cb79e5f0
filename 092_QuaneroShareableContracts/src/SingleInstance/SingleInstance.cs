/*
 * Input and outcome types for a single-instance check, keyed by service name, an optional mode and
 * a scope.
 */
namespace Quanero.Shareable.Contracts.SingleInstance;
public record SingleInstanceOptions
{
    public required string ServiceName { get; init; }
    
    public string? Mode { get; init; }

    public InstanceScope Scope { get; init; }
    
}
public record SingleInstanceResult
{
    public required bool IsOtherInstanceRunning { get; init; }

    public bool IsLockAcquired { get; init; }
    public Exception? Error { get; init; }

    /// <summary>
    /// True whenever no exception was recorded, even if the lock was not acquired.
    /// </summary>
    public bool IsSuccess => Error == null;
}
