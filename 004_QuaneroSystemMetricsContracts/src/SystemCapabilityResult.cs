namespace Quanero.SystemMetrics.Contracts;

/// <summary>
/// Capability snapshot for the current machine - normalized from 0.0 to 1.0, where 1.0 is the highest capability.
/// </summary>
public sealed record SystemCapabilityResult
{
    /// <summary>RAM Capability</summary>
    public required double RamCapability { get; init; }

    ///<summary>CPU Capability</summary>
    public required double CpuCapability { get; init; }

    /// <summary>Overall Capability of the machine.</summary>
    public required double OverallCapability { get; init; }
    /// <summary>
    /// Capacity Multiplier for the machine.
    /// </summary>
    public required double CapacityMultiplier { get; init; }
}
