namespace Quanero.SystemMetrics.Contracts;

/// <summary>
/// Evaluates the current machine's capabilities from its metrics, such as the number of CPU cores and available RAM.
/// </summary>
public interface ISystemCapabilityEvaluator
{
    /// <summary>
    /// Gets the capabilities of the current machine as a fraction of the highest capability (1.0).
    /// </summary>
    /// <returns>A SystemCapabilityResult containing detailed metrics about the evaluated machine.</returns>
    SystemCapabilityResult Evaluate(SystemMetricsData systemMetrics);
}
