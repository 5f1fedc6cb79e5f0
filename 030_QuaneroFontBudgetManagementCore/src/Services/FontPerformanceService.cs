/*
 * Turns a face count into per-mode budgets scaled to the current machine. Evaluate reads fresh
 * system metrics on every call and derives a capability from them. Then, for each
 * OperatingModeConfig entry, it multiplies the reference hard limit by CapacityMultiplier,
 * truncating to int, and subtracts the face count. For example, a reference of 1000 with a
 * multiplier of 0.75 gives a limit of 750, and 900 faces leave a RemainingBudget of -150, so a
 * negative value means over budget.
 */
using Quanero.FontBudgetManagement.Contracts.Interfaces;
using Quanero.FontBudgetManagement.Contracts.Models;
using Quanero.SystemMetrics.Contracts;

namespace Quanero.FontBudgetManagement.Core.Services;

public class FontPerformanceService : IFontPerformanceService
{
    private readonly ISystemMetricsProvider _systemMetricsProvider;
    private readonly ISystemCapabilityEvaluator _systemCapabilityEvaluator;

    public FontPerformanceService(ISystemMetricsProvider systemMetricsProvider,
        ISystemCapabilityEvaluator systemCapabilityEvaluator)
    {
        _systemMetricsProvider = systemMetricsProvider;
        _systemCapabilityEvaluator = systemCapabilityEvaluator;
    }

    public FontPerformanceBudgetResponse Evaluate(int fontFaceCount)
    {
        var metrics = _systemMetricsProvider.GetSystemMetrics();
        var capability = _systemCapabilityEvaluator.Evaluate(metrics);
        var budgets = OperatingModeConfig.All.Select(config => new FontBudgetResult
        {
            Mode = config.Mode,
            ModeDisplayName = config.DisplayName,
            DynamicHardLimit = (int)(config.ReferenceHardLimit * capability.CapacityMultiplier),
            RemainingBudget = ((int)(config.ReferenceHardLimit * capability.CapacityMultiplier)) - fontFaceCount, 
        }).ToList();

        return new FontPerformanceBudgetResponse
        {
            Capability = capability,
            FontFaceCount = fontFaceCount,
            Metrics = metrics,
            Budgets = budgets
        };
    }
}
