using Quanero.FontBudgetManagement.Contracts.Enums;
using Quanero.FontBudgetManagement.Contracts.Models;

namespace Quanero.FontBudgetManagement.Contracts.Helpers;

public static class UnusedFontsBudgetHelper
{
    /// <summary>
    /// The most active faces allowed for the mode: its dynamic hard limit times the fraction. A mode
    /// without a budget (Unknown) keeps the current count, so nothing is deactivated.
    /// </summary>
    public static int ComputeTargetMaxFaces(FontPerformanceBudgetResponse performanceResponse, double hardLimitFraction, OperatingMode mode)
    {
        var budget = performanceResponse.Budgets.FirstOrDefault(b => b.Mode == mode);
        if (budget is null)
            return performanceResponse.FontFaceCount;

        return Math.Max(0, (int)(budget.DynamicHardLimit * hardLimitFraction));
    }
}
