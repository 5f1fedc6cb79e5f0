using Quanero.FontBudgetManagement.Contracts.Enums;
using Quanero.SystemMetrics.Contracts;

namespace Quanero.FontBudgetManagement.Contracts.Models;

/// <summary>
/// Asks for unused fonts to be deactivated down to the budget of Mode.
/// </summary>
public sealed record DeactivateUnusedFontsRequest
{
    public OperatingMode Mode { get; init; }
}

/// <summary>
/// Outcome of a deactivation; failures carry the exception instead of throwing.
/// </summary>
public sealed record DeactivateUnusedFontsResponse
{
    public bool Success { get; init; }
    public int DeactivatedRecordsCount { get; init; }
    public Exception? Exception { get; init; }
}

/// <summary>
/// Bound from the "DeactivateUnusedFontsForBudget" configuration section. HardLimitFraction is the
/// share of a mode's hard limit that deactivation brings the active face count down to.
/// </summary>
public sealed class DeactivateUnusedFontsOptions
{
    public double HardLimitFraction { get; set; } = 1.0;
}

/// <summary>
/// Budget of one operating mode for this machine.
/// </summary>
public sealed record FontBudgetResult
{
    public OperatingMode Mode { get; init; }
    public string ModeDisplayName { get; init; } = string.Empty;
    public int DynamicHardLimit { get; init; }
    public int RemainingBudget { get; init; }
}

/// <summary>
/// Machine capability, metrics and the per-mode budgets for a given number of active font faces.
/// </summary>
public sealed record FontPerformanceBudgetResponse
{
    public required SystemCapabilityResult Capability { get; init; }
    public required int FontFaceCount { get; init; }
    public required SystemMetricsData Metrics { get; init; }
    public required IReadOnlyList<FontBudgetResult> Budgets { get; init; }
}

/// <summary>
/// Reference hard limit of each operating mode on a machine of full capability (multiplier 1.0).
/// </summary>
public sealed record OperatingModeConfig(OperatingMode Mode, string DisplayName, int ReferenceHardLimit)
{
    public static IReadOnlyList<OperatingModeConfig> All { get; } =
    [
        new(OperatingMode.MaxPerformance, "Max Performance", 500),
        new(OperatingMode.Balanced, "Balanced", 1000),
        new(OperatingMode.MaxCapacity, "Max Capacity", 2000)
    ];
}
