/*
 * Contract that synchronously turns a font face count into a performance budget response.
 */
using Quanero.FontBudgetManagement.Contracts.Enums;
using Quanero.FontBudgetManagement.Contracts.Models;

namespace Quanero.FontBudgetManagement.Contracts.Interfaces;

public interface IFontPerformanceService
{
    FontPerformanceBudgetResponse Evaluate(int fontFaceCount);
}
