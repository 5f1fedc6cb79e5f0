namespace Quanero.SystemMetrics.Contracts;

/// <summary>
/// System metrics snapshot for the current machine.
/// </summary>
public sealed record SystemMetricsData
{
    /// <summary>Gets the number of logical CPU cores.</summary>
    public required int CpuCoreCount { get; init; }

    /// <summary>Gets the total physical RAM, in gigabytes.</summary>
    public required double TotalRamGb { get; init; }

    ///<summary>Gets the available physical RAM, in gigabytes.</summary>
    public required double AvailableRamGb { get; init; }
}
