using Quanero.SystemMetrics.Contracts;

namespace Quanero.SystemMetrics.Core;

/// <summary>
/// Default implementation of <see cref="ISystemCapabilityEvaluator"/> using normalized weighted mapping.
/// </summary>
public class SystemCapabilityEvaluator : ISystemCapabilityEvaluator
{
    /// <summary>
    /// Reference for RAM capability (32 GB = 1.0 score).
    /// </summary>
    private const double ReferenceRamGb = 32.0;

    /// <summary>
    /// Reference for CPU capability (12 cores = 1.0 score).
    /// </summary>
    private const double ReferenceCpuCores = 12.0;

    /// <summary>
    /// Weight for RAM in overall capability calculation.
    /// </summary>
    private const double RamWeight = 0.6;

    /// <summary>
    /// Weight for CPU in overall capability calculation.
    /// </summary>
    private const double CpuWeight = 0.4;

    /// <summary>
    /// Capacity multiplier at 0% overall capability.
    /// </summary>
    private const double MinMultiplier = 0.5; 

    /// <summary>
    /// Capacity multiplier at 100% overall capability.
    /// </summary>
    private const double MaxMultiplier = 1.5;

    /// <inheritdoc/>
    public SystemCapabilityResult Evaluate(SystemMetricsData systemMetrics)
    {
        // Ratios are capped at 1.0, so hardware beyond the reference scores no higher. For 16 GB
        // and 8 cores, RAM scores 0.5 and CPU 0.6667.
        double ramCapability = Math.Clamp(systemMetrics.TotalRamGb / ReferenceRamGb, 0.0, 1.0);
        double cpuCapability = Math.Clamp(systemMetrics.CpuCoreCount / ReferenceCpuCores, 0.0, 1.0);
        // The weights sum to 1.0, keeping the overall score within 0.0 to 1.0. The example gives
        // 0.3 + 0.2667 = 0.5667.
        double overallCapability = (ramCapability * RamWeight) + (cpuCapability * CpuWeight);

        // Linear mapping of the normalized score (0.0 to 1.0) onto the multiplier range.
        double capacityMultiplier = MinMultiplier + (overallCapability * (MaxMultiplier - MinMultiplier));

        // Scores keep four decimals and the multiplier keeps two, so the example multiplier 1.0667
        // is returned as 1.07.
        return new SystemCapabilityResult
        {
            RamCapability = Math.Round(ramCapability, 4),
            CpuCapability = Math.Round(cpuCapability, 4),
            OverallCapability = Math.Round(overallCapability, 4),
            CapacityMultiplier = Math.Round(capacityMultiplier, 2)
        };
    }
}
