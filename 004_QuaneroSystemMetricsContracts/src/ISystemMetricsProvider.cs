namespace Quanero.SystemMetrics.Contracts;

/// <summary>
/// Provides metrics about the current machine, such as the number of CPU cores and available RAM.
/// </summary>
public interface ISystemMetricsProvider
{
    /// <summary>
    /// Gets the metrics data for the current system, including the number of CPU cores and available RAM.
    /// </summary>
    /// <returns>A SystemMetricsData object containing information about the system's CPU cores and RAM.</returns>
    SystemMetricsData GetSystemMetrics();
}
